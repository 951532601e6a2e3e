using Autodesk.Revit.DB.Structure;
using ValraDor.Revit.FramingExtensions4D;

namespace ValraDor.CncWood
{
    /// <summary>The running tool's state: the material it frames with, as the tool set it when it started.</summary>
    public static class Core
    {
        public static StructuralMaterialType Material => GLOBAL_STATE.MATERIAL;
    }
}
