using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using ValraDor.Geometry;
using ValraDor.Geometry.Extensions;

namespace ValraDor.GeometryAnalyzer.Analyzers;

public static class CurvesAnalyzer
{
    /// <summary>
    /// Chains the loop's curves end to end from its lowest, then leftmost point and turns it
    /// clockwise as seen with leftToRight along X and bottomToTop along Y. A loop that does not
    /// close comes back with fewer curves.
    /// </summary>
    public static List<Curve> MakeCurvesGoClockwiseByLowestLeftPoint(Document doc, List<Curve> curves, XYZ leftToRight, XYZ bottomToTop, double tolerance)
    {
        var points = curves.GetAllPoints();
        var lowest = points.Min(p => p.DotProduct(bottomToTop));
        var start = points.Where(p => p.DotProduct(bottomToTop) - lowest <= tolerance).OrderBy(p => p.DotProduct(leftToRight)).First();
        var first = curves.First(c => c.GetEndPoint(0).IsAlmostEqualTo(start, tolerance) || c.GetEndPoint(1).IsAlmostEqualTo(start, tolerance));
        var loop = FindContourLoop(first.GetEndPoint(0).IsAlmostEqualTo(start, tolerance) ? first : first.CreateReversed(), curves, tolerance);
        if (loop.Count != curves.Count)
        {
            return loop;
        }
        // Twice the signed area of the loop's outline: positive when it turns counter-clockwise.
        var outline = loop.SelectMany(c => CurveUtils.GetCurvePoints(c, c is Arc, false).Take(c is Arc ? 2 : 1)).ToList();
        double area = 0;
        for (int i = 0; i < outline.Count; i++)
        {
            XYZ p = outline[i], q = outline[(i + 1) % outline.Count];
            area += p.DotProduct(leftToRight) * q.DotProduct(bottomToTop) - q.DotProduct(leftToRight) * p.DotProduct(bottomToTop);
        }
        return area > 0 ? loop.ReverseCurves(true) : loop;
    }

    /// <summary>
    /// The chain that starts with the given curve and goes on through the curves that meet its
    /// end, each turned to run on; it stops where nothing meets it or where it closes.
    /// </summary>
    public static List<Curve> FindContourLoop(Curve start, List<Curve> curves, double tolerance)
    {
        var loop = new List<Curve> { start };
        var rest = curves.Where(c => !c.AreEqualInAnyDirection(start, tolerance)).ToList();
        while (rest.Count > 0 && !loop.Last().GetEndPoint(1).IsAlmostEqualTo(start.GetEndPoint(0), tolerance))
        {
            var end = loop.Last().GetEndPoint(1);
            var next = rest.FirstOrDefault(c => c.GetEndPoint(0).IsAlmostEqualTo(end, tolerance) || c.GetEndPoint(1).IsAlmostEqualTo(end, tolerance));
            if (next == null)
            {
                break;
            }
            rest.Remove(next);
            loop.Add(next.GetEndPoint(0).IsAlmostEqualTo(end, tolerance) ? next : next.CreateReversed());
        }
        return loop;
    }
}
