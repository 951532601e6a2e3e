using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace ValraDor.Geometry.Models;

/// <summary>The six planes that bound an element or a frame, each with its normal pointing out of it.</summary>
public class BoundingPlanes
{
    private const double Tolerance = 0.001;

    /// <summary>The box from the left, bottom and back corner, with its length, height and thickness along the frame's vectors.</summary>
    public BoundingPlanes(XYZ leftBottomBack, FrameVectors vectors, double length, double height, double thickness)
    {
        Left = Plane.CreateByNormalAndOrigin(-vectors.LeftToRight, leftBottomBack);
        Right = Plane.CreateByNormalAndOrigin(vectors.LeftToRight, leftBottomBack + vectors.LeftToRight * length);
        Bottom = Plane.CreateByNormalAndOrigin(-vectors.BottomToTop, leftBottomBack);
        Top = Plane.CreateByNormalAndOrigin(vectors.BottomToTop, leftBottomBack + vectors.BottomToTop * height);
        Back = Plane.CreateByNormalAndOrigin(-vectors.Normal, leftBottomBack);
        Front = Plane.CreateByNormalAndOrigin(vectors.Normal, leftBottomBack + vectors.Normal * thickness);
    }

    public Plane Left { get; }
    public Plane Right { get; }
    public Plane Bottom { get; }
    public Plane Top { get; }
    public Plane Back { get; }
    public Plane Front { get; }

    private IEnumerable<Plane> All => new[] { Left, Right, Bottom, Top, Back, Front };

    /// <summary>
    /// Where the side edges of the box cross the plane: left-bottom, left-top, right-top and
    /// right-bottom; empty when the plane runs along them.
    /// </summary>
    public List<XYZ> GetCornerPointsOfPlanesIntersectingPlane(Plane plane)
    {
        var corners = new List<XYZ>
        {
            Intersect(Left, Bottom, plane),
            Intersect(Left, Top, plane),
            Intersect(Right, Top, plane),
            Intersect(Right, Bottom, plane)
        };
        return corners.Contains(null) ? new List<XYZ>() : corners;
    }

    /// <summary>The curve lies on the left, right, bottom or top plane.</summary>
    public bool LiesOnAnySidePlane(Curve curve) =>
        new[] { Left, Right, Bottom, Top }.Any(p => PlaneUtils.IsCurveOnPlane(p, curve, Tolerance));

    /// <summary>The plane whose normal comes nearest to the direction.</summary>
    public Plane GetBoundingPlaneClosestToDirection(XYZ direction) => All.OrderByDescending(p => p.Normal.DotProduct(direction)).First();

    /// <summary>The point common to three planes; null when two of them are parallel.</summary>
    private static XYZ Intersect(Plane a, Plane b, Plane c)
    {
        var determinant = a.Normal.DotProduct(b.Normal.CrossProduct(c.Normal));
        if (System.Math.Abs(determinant) < 1.0e-9)
        {
            return null;
        }
        return (b.Normal.CrossProduct(c.Normal) * a.Normal.DotProduct(a.Origin)
            + c.Normal.CrossProduct(a.Normal) * b.Normal.DotProduct(b.Origin)
            + a.Normal.CrossProduct(b.Normal) * c.Normal.DotProduct(c.Origin)) / determinant;
    }
}
