using Autodesk.Revit.DB;

namespace ValraDor.Geometry;

public static class XYZExtensions
{
    /// <summary>Point equality within Revit's tolerance; false when either point is unset.</summary>
    public static bool IsTwoPointsEqual(this XYZ p1, XYZ p2) => p1 != null && p2 != null && p1.IsAlmostEqualTo(p2);
}
