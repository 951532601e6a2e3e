using Autodesk.Revit.DB;

namespace ValraDor.Geometry;

public static class XYZExtensions
{
    /// <summary>Point equality within Revit's tolerance; false when either point is unset.</summary>
    public static bool IsTwoPointsEqual(this XYZ p1, XYZ p2) => p1 != null && p2 != null && p1.IsAlmostEqualTo(p2);

    /// <summary>The vector from this point to the other.</summary>
    public static XYZ GetVector(this XYZ from, XYZ to) => to - from;

    /// <summary>The vector points to the left of this direction, seen from the tip of the normal.</summary>
    public static bool IsOnLeft(this XYZ direction, XYZ vector, XYZ normal) => direction.CrossProduct(vector).DotProduct(normal) > 0;
}
