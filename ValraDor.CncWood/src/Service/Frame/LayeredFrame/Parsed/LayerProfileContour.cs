using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace ValraDor.CncWood.Service.Frame.LayeredFrame.Parsed
{
    /// <summary>
    /// A layer's outline: its four sides without the inner contour loops, the inner contours, the
    /// round loops, the other closed loops and the extra curves.
    /// </summary>
    public class LayerProfileContour
    {
        public List<Curve> BottomSideWithoutInnerContourLoops { get; set; } = new List<Curve>();
        public List<Curve> TopSideWithoutInnerContourLoops { get; set; } = new List<Curve>();
        public List<Curve> LeftSideWithoutInnerContourLoops { get; set; } = new List<Curve>();
        public List<Curve> RightSideWithoutInnerContourLoops { get; set; } = new List<Curve>();
        public List<List<Curve>> InnerContourCurves { get; set; } = new List<List<Curve>>();
        public List<List<Curve>> RoundLoops { get; set; } = new List<List<Curve>>();
        public List<List<Curve>> OtherClosedLoops { get; set; } = new List<List<Curve>>();
        public List<Curve> AdditionalCurves { get; set; } = new List<Curve>();

        /// <summary>The sides and the inner contours.</summary>
        public IEnumerable<Curve> AllProfileCurves => BottomSideWithoutInnerContourLoops.Concat(TopSideWithoutInnerContourLoops)
            .Concat(LeftSideWithoutInnerContourLoops).Concat(RightSideWithoutInnerContourLoops).Concat(InnerContourCurves.SelectMany(l => l));
    }
}
