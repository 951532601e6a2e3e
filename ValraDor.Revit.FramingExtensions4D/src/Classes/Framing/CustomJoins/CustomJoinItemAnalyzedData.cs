/*
 * Adds start, middle and end points to a custom join item, listed in that order by GetPoints or
 * matched against a given point by ContainsPoint.
 */
using ValraDor.Geometry;
using Autodesk.Revit.DB;
using System.Collections.Generic;

namespace ValraDor.Revit.FramingExtensions4D.Classes.Framing.CustomJoins
{
    public class CustomJoinItemAnalyzedData
        : CustomJoinItemAnalyzed
    {
        public XYZ StartPoint { get; set; }
        public XYZ EndPoint { get; set; }
        public XYZ MidPoint { get; set; }
        internal IEnumerable<XYZ> GetPoints()
        {
            return new List<XYZ>() { StartPoint, MidPoint, EndPoint };
        }

        public bool ContainsPoint(XYZ point)
        {
            // True if any of the three stored points equals the argument under IsTwoPointsEqual.
            return this.StartPoint.IsTwoPointsEqual(point) || this.MidPoint.IsTwoPointsEqual(point) || this.EndPoint.IsTwoPointsEqual(point);
        }

    }
}
