using System;
using Autodesk.Revit.DB;

namespace ValraDor.Geometry;

public static class PointUtils
{
    /// <summary>Each coordinate differs by no more than the tolerance; false when either point is unset.</summary>
    public static bool IsTwoPointsEqualByDoubleComparison(XYZ p1, XYZ p2, double tolerance) =>
        p1 != null && p2 != null
        && Math.Abs(p1.X - p2.X) <= tolerance && Math.Abs(p1.Y - p2.Y) <= tolerance && Math.Abs(p1.Z - p2.Z) <= tolerance;
}
