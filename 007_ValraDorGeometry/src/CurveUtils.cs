using Autodesk.Revit.DB;

namespace ValraDor.Geometry;

public static class CurveUtils
{
    /// <summary>End point 0 or 1 of a bound curve; throws for an unbound one.</summary>
    public static XYZ GetEndPoint(Curve curve, int index) => curve.GetEndPoint(index);
}
