/*
 * Mark parameters that also write the Framing and Framing Layer values to an element before the
 * base values.
 */
using Autodesk.Revit.DB;
using ValraDor.Revit.FramingExtensions4D.Classes.Mark;
using ValraDor.Revit.FramingExtensions4D.Classes.Utils;

namespace ValraDor.Revit.FramingExtensions4D
{
    public class MarkParametersWithFramingLayer : MarkParameters
    {
        public string Framing { get; set; }
        public string FramingLayer { get; set; } = "";

        public MarkParametersWithFramingLayer()
        {
        }

        /// <summary>
        /// Hides the base method rather than overriding it, so a call made through a MarkParameters
        /// reference skips both framing values.
        /// </summary>
        public new void Apply(Element element, bool applyFmWoodGrade = false)
        {
            FramingParameterUtils.SetParameterValue(element, "Framing", Framing);
            FramingParameterUtils.SetParameterValue(element, "Framing Layer", FramingLayer);

            base.Apply(element, applyFmWoodGrade);
        }
    }
}
