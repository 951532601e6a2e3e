using Autodesk.Revit.DB;

namespace ValraDor.Geometry;

public static class LineUtils
{
    /// <summary>
    /// Two lines are equal when their end points match in order, so that equal lines also hash alike in
    /// LineComparer; two nulls are equal, and a line without end points (unbound) equals only itself.
    /// </summary>
    public static bool AreLinesEqual(Line x, Line y)
    {
        if (x == null || y == null || !x.IsBound || !y.IsBound)
        {
            return ReferenceEquals(x, y);
        }
        return CurveUtils.GetEndPoint(x, 0).IsAlmostEqualTo(CurveUtils.GetEndPoint(y, 0))
            && CurveUtils.GetEndPoint(x, 1).IsAlmostEqualTo(CurveUtils.GetEndPoint(y, 1));
    }
}
