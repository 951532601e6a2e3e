/*
 * Lists the kinds a frame configuration can be, nested in a Config class.
 */
using System.ComponentModel;

namespace ValraDor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig
{
    public class Config
    {
        /// <summary>
        /// Kind of a frame configuration.
        /// </summary>
        public enum ConfigurationType
        {
            /// <summary>
            /// NONE carries a display text through DescriptionAttribute.
            /// </summary>
            [Description("<None>")]
            NONE,
            Wood,
            WoodLog,
            VerticalSiding,
            Siding,
            Batting
        }
    }
}
