using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace ValraDor.Geometry.Extensions;

public static class CurveExtensions
{
    public static XYZ EndPoint(this Curve curve, int index) => curve.GetEndPoint(index);

    public static XYZ MiddlePoint(this Curve curve) => curve.Evaluate(0.5, true);

    /// <summary>The unit vector from the curve's start to its end.</summary>
    public static XYZ Direction(this Curve curve) => (curve.GetEndPoint(1) - curve.GetEndPoint(0)).Normalize();

    /// <summary>The point where an end of one curve meets an end of the other; null when they do not touch.</summary>
    public static XYZ GetConnectionPoint(this Curve curve, Curve other) =>
        CurveUtils.GetCurvePoints(curve, false, false)
            .FirstOrDefault(p => CurveUtils.GetCurvePoints(other, false, false).Any(o => o.IsAlmostEqualTo(p, CurveUtils.PointTolerance)));

    /// <summary>Same kind and the same ends, in either direction; arcs also pass through the same middle point.</summary>
    public static bool AreEqualInAnyDirection(this Curve curve, Curve other, double tolerance)
    {
        if (curve.GetType() != other.GetType())
        {
            return false;
        }
        XYZ s1 = curve.GetEndPoint(0), e1 = curve.GetEndPoint(1), s2 = other.GetEndPoint(0), e2 = other.GetEndPoint(1);
        bool sameEnds = (s1.IsAlmostEqualTo(s2, tolerance) && e1.IsAlmostEqualTo(e2, tolerance))
            || (s1.IsAlmostEqualTo(e2, tolerance) && e1.IsAlmostEqualTo(s2, tolerance));
        return sameEnds && (curve is not Arc || curve.MiddlePoint().IsAlmostEqualTo(other.MiddlePoint(), tolerance));
    }

    /// <summary>The curve cut at the point into the part before it and the part after it.</summary>
    public static List<Curve> SplitCurve(this Curve curve, XYZ point)
    {
        XYZ start = curve.GetEndPoint(0), end = curve.GetEndPoint(1);
        if (curve is Arc)
        {
            var atPoint = curve.Project(point).Parameter;
            var startParameter = curve.GetEndParameter(0);
            var endParameter = curve.GetEndParameter(1);
            return new List<Curve>
            {
                Arc.Create(start, point, curve.Evaluate((startParameter + atPoint) / 2, false)),
                Arc.Create(point, end, curve.Evaluate((atPoint + endParameter) / 2, false))
            };
        }
        return new List<Curve> { Line.CreateBound(start, point), Line.CreateBound(point, end) };
    }

    /// <summary>The curve, reversed when it runs against the direction.</summary>
    public static Curve MakeCurveGoDirection(this Curve curve, XYZ direction) =>
        curve.Direction().DotProduct(direction) < 0 ? curve.CreateReversed() : curve;

    /// <summary>The arc turns clockwise when seen from the tip of the normal.</summary>
    public static bool IsArcClocwise(this Arc arc, XYZ normal) => arc.Normal.DotProduct(normal) < 0;
}
