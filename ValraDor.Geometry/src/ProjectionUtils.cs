/*
 * Moves points and curves straight onto a plane along its normal; a curve is rebuilt from its
 * projected ends, and an arc also from its projected middle.
 */
using Autodesk.Revit.DB;

namespace ValraDor.Geometry;

public static class ProjectionUtils
{
    /// <summary>
    /// Example: a plane through the origin with normal (0,0,1) and the point (1,2,5) give distance
    /// 5, so the result is (1,2,0).
    /// </summary>
    public static XYZ PointProjectionOnPlane(XYZ point, Plane plane) => point - plane.Normal * PlaneUtils.SignedDistance(plane, point);

    /// <summary>The line or arc projected onto the plane along its normal.</summary>
    public static Curve CurveProjectionOnPlane(Curve curve, Plane plane)
    {
        var start = PointProjectionOnPlane(curve.GetEndPoint(0), plane);
        var end = PointProjectionOnPlane(curve.GetEndPoint(1), plane);
        return curve is Arc
            ? Arc.Create(start, end, PointProjectionOnPlane(curve.Evaluate(0.5, true), plane))
            : Line.CreateBound(start, end);
    }
}
