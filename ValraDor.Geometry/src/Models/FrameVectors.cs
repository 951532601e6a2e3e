using Autodesk.Revit.DB;

namespace ValraDor.Geometry.Models;

/// <summary>The directions of a frame: along it, up it, and out of its face.</summary>
public class FrameVectors
{
    public FrameVectors(XYZ leftToRight, XYZ bottomToTop)
    {
        LeftToRight = leftToRight.Normalize();
        BottomToTop = bottomToTop.Normalize();
        Normal = LeftToRight.CrossProduct(BottomToTop);
    }

    public XYZ LeftToRight { get; }
    public XYZ BottomToTop { get; }
    public XYZ Normal { get; }
}
