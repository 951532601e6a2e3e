using System.Linq;
using Autodesk.Revit.DB;

namespace ValraDor.Geometry;

public static class PlaneUtils
{
    /// <summary>Signed distance of the point from the plane, positive on the side its normal points to.</summary>
    public static double SignedDistance(Plane plane, XYZ point) => (point - plane.Origin).DotProduct(plane.Normal);

    /// <summary>The curve's ends and middle all lie within the tolerance of the plane; false for no plane.</summary>
    public static bool IsCurveOnPlane(Plane plane, Curve curve, double tolerance) =>
        plane != null && CurveUtils.GetCurvePoints(curve, true, false).All(p => System.Math.Abs(SignedDistance(plane, p)) <= tolerance);
}
