using Autodesk.Revit.DB.Structure;

namespace ValraDor.CncWood
{
    /// <summary>The running tool's state: the material it frames with, set when the tool starts.</summary>
    public static class Core
    {
        public static StructuralMaterialType Material { get; set; } = StructuralMaterialType.Wood;
    }
}
