using Autodesk.Revit.DB;

namespace ValraDor.Geometry.Extensions;

public static class PlaneExtensions
{
    /// <summary>The curve projected onto the plane.</summary>
    public static Curve Project(this Plane plane, Curve curve) => ProjectionUtils.CurveProjectionOnPlane(curve, plane);
}
