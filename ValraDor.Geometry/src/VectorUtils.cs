using Autodesk.Revit.DB;

namespace ValraDor.Geometry;

public static class VectorUtils
{
    /// <summary>The two directions are parallel or opposite.</summary>
    public static bool AreParallel(XYZ v1, XYZ v2) => v1.Normalize().CrossProduct(v2.Normalize()).GetLength() < 1.0e-6;
}
