using Autodesk.Revit.DB.Structure;
using ValraDor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig;
using ValraDor.Revit.FramingExtensions4D.Classes.Mark;
using ValraDor.Revit.FramingExtensions4D.Classes.Utils;

namespace ValraDor.Revit.FramingExtensions4D.Classes.DataClasses
{
    /// <summary>The kind of host a frame is built in. The names of the floor and roof values are image folder names.</summary>
    public enum FrameHostType
    {
        WallFrame,
        FloorFrame,
        RoofFrame,
        Wall = WallFrame
    }

    public static class StudTypeUtilities
    {
        /// <summary>
        /// Localized name of a stud type, e.g. "King Stud"; steel members have their own texts
        /// (code "enumStudTypeSteelKingStud"). Configuration type and tab share the names.
        /// </summary>
        public static string GetEnumName(StudType st, Config.ConfigurationType ct, StructuralMaterialType mt, string tabTag)
        {
            string name = st.ToString();
            string text = System.Text.RegularExpressions.Regex.Replace(name, "(?<=[a-z])(?=[A-Z])", " ");
            return FramingLocalizationUtils.GetString("enumStudType" + (mt == StructuralMaterialType.Steel ? "Steel" : "") + name, text);
        }
    }
}
