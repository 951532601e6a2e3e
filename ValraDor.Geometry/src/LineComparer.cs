/*
 * Lets hash-based collections match Revit lines, using LineUtils.AreLinesEqual for equality and
 * the text of both endpoints for hashing.
 */
using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace ValraDor.Geometry;

public class LineComparer : IEqualityComparer<Line> {
  public bool Equals( Line? x , Line? y )
    => LineUtils.AreLinesEqual( x , y );

  public int GetHashCode( Line obj ) {
    try {
      var p0 = CurveUtils.GetEndPoint( obj , 0 );
      var p1 = CurveUtils.GetEndPoint( obj , 1 );
      return ( p0.ToString() + p1.ToString() ).GetHashCode();
    } catch { }
    // Reached only when reading or formatting an endpoint throws; falls back to the object's own
    // hash.
    return obj.GetHashCode();
  }
}
