using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace ValraDor.Geometry;

public static class CurveUtils
{
    /// <summary>Distance in feet under which two points count as one.</summary>
    public const double PointTolerance = 1.0e-6;

    /// <summary>End point 0 or 1 of a bound curve; throws for an unbound one.</summary>
    public static XYZ GetEndPoint(Curve curve, int index) => curve.GetEndPoint(index);

    /// <summary>The start and end of the curve, with its middle point between them when asked, in
    /// the curve's direction or reversed.</summary>
    public static List<XYZ> GetCurvePoints(Curve curve, bool withMiddlePoint, bool reversed)
    {
        var points = new List<XYZ> { GetEndPoint(curve, 0) };
        if (withMiddlePoint)
        {
            points.Add(curve.Evaluate(0.5, true));
        }
        points.Add(GetEndPoint(curve, 1));
        if (reversed)
        {
            points.Reverse();
        }
        return points;
    }

    /// <summary>
    /// A chain of curves is closed when the last curve ends where it started: at startPoint, or at
    /// the first curve's start when startPoint is null.
    /// </summary>
    public static bool CheckIfLoopIsClosed(List<Curve> curves, XYZ startPoint, double tolerance)
    {
        if (curves == null || curves.Count == 0)
        {
            return false;
        }
        var start = startPoint ?? GetEndPoint(curves[0], 0);
        return GetEndPoint(curves.Last(), 1).IsAlmostEqualTo(start, tolerance);
    }

    /// <summary>The curve lies on the other one: its ends and middle are all within the tolerance of it.</summary>
    public static bool IsOnCurve(Curve curve, Curve onCurve, double tolerance) =>
        GetCurvePoints(curve, true, false).All(p => onCurve.IsOnCurve(p, tolerance));

    /// <summary>The point lies on the curve within the tolerance.</summary>
    public static bool IsOnCurve(this Curve curve, XYZ point, double tolerance) => curve.Distance(point) <= tolerance;
}
