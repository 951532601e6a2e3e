using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace ValraDor.Geometry.Comparers;

/// <summary>Points are equal when they lie within the tolerance of each other.</summary>
public class XYZEqualityComparer : IEqualityComparer<XYZ>
{
    private readonly double _tolerance;

    public XYZEqualityComparer(double tolerance = 0.0001)
    {
        _tolerance = tolerance;
    }

    public bool Equals(XYZ x, XYZ y) => x == null ? y == null : x.IsAlmostEqualTo(y, _tolerance);

    /// <summary>
    /// Points within the tolerance must hash alike, which no rounding grid ensures near its edges,
    /// so every point shares one hash and Equals decides.
    /// </summary>
    public int GetHashCode(XYZ obj) => 0;
}
