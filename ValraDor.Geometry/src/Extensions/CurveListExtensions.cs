using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace ValraDor.Geometry.Extensions;

public static class CurveListExtensions
{
    /// <summary>
    /// Merges lines that touch end to end and run along one line into one line, keeping the
    /// direction and place of the first of them; other curves stay as they are. Returns a new list.
    /// </summary>
    public static List<Curve> ConnectConnectedParallelCurves(this List<Curve> curves)
    {
        var result = curves.ToList();
        for (int i = 0; i < result.Count; i++)
        {
            for (int j = 0; j < result.Count; j++)
            {
                if (i == j || result[i] is not Line first || result[j] is not Line second
                    || !VectorUtils.AreParallel(first.Direction, second.Direction))
                {
                    continue;
                }
                XYZ start = first.GetEndPoint(0), end = first.GetEndPoint(1);
                var shared = first.GetConnectionPoint(second);
                if (shared == null)
                {
                    continue;
                }
                var otherEnd = second.GetEndPoint(0).IsAlmostEqualTo(shared, CurveUtils.PointTolerance) ? second.GetEndPoint(1) : second.GetEndPoint(0);
                result[i] = shared.IsAlmostEqualTo(start, CurveUtils.PointTolerance) ? Line.CreateBound(otherEnd, end) : Line.CreateBound(start, otherEnd);
                result.RemoveAt(j);
                i = -1;
                break;
            }
        }
        return result;
    }

    /// <summary>The path run backwards: the curves in reverse order, each reversed. In place unless a new list is asked for.</summary>
    public static List<Curve> ReverseCurves(this List<Curve> curves, bool asNewList = false)
    {
        var reversed = curves.AsEnumerable().Reverse().Select(c => c.CreateReversed()).ToList();
        if (asNewList)
        {
            return reversed;
        }
        curves.Clear();
        curves.AddRange(reversed);
        return curves;
    }

    /// <summary>Both lists hold the same curves, in any order and direction.</summary>
    public static bool AreEqual(this List<Curve> curves, List<Curve> others) =>
        curves.Count == others.Count && curves.All(c => others.Any(o => c.AreEqualInAnyDirection(o, CurveUtils.PointTolerance)));

    /// <summary>The curves sorted by how far their middle lies along the direction.</summary>
    public static List<Curve> OrderCurvesByDirection(this List<Curve> curves, XYZ direction) =>
        curves.OrderBy(c => c.MiddlePoint().DotProduct(direction)).ToList();

    /// <summary>A full circle: arcs of one centre and radius that turn once around it.</summary>
    public static bool IsRoundHole(this List<Curve> curves)
    {
        if (curves.Count == 0 || curves.Any(c => c is not Arc))
        {
            return false;
        }
        var first = (Arc)curves[0];
        return curves.Cast<Arc>().All(a => a.Center.IsAlmostEqualTo(first.Center, CurveUtils.PointTolerance) && Math.Abs(a.Radius - first.Radius) < CurveUtils.PointTolerance)
            && Math.Abs(curves.Sum(c => c.Length) - 2 * Math.PI * first.Radius) < CurveUtils.PointTolerance * curves.Count;
    }

    /// <summary>The start and end points of every curve, in order.</summary>
    public static List<XYZ> GetAllPoints(this List<Curve> curves) =>
        curves.SelectMany(c => CurveUtils.GetCurvePoints(c, false, false)).ToList();
}
