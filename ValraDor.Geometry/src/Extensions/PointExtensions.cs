using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using ValraDor.Geometry.Comparers;

namespace ValraDor.Geometry.Extensions;

public static class PointExtensions
{
    /// <summary>The line between the two points, or the unbound line through them.</summary>
    public static Line NewLine(XYZ start, XYZ end, bool bound) => bound ? Line.CreateBound(start, end) : Line.CreateUnbound(start, end - start);

    /// <summary>The points with repeats (within the tolerance) left out.</summary>
    public static List<XYZ> GetDistinctPoints(this List<XYZ> points) =>
        points.Distinct(new XYZEqualityComparer(CurveUtils.PointTolerance)).ToList();

    /// <summary>The average of the points.</summary>
    public static XYZ GetMiddlePoint(this List<XYZ> points) => points.Aggregate(XYZ.Zero, (sum, p) => sum + p) / points.Count;
}
