// Stand-in for the solid geometry of the Revit API (Solid, faces, edges): Revit is the host program
// and is not rebuilt. The geometry is plain data that a test or the example fills; an edge gives back
// its real curve.
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public class Options
    {
    }

    public class GeometryElement : List<GeometryObject>
    {
    }

    public class Edge
    {
        private readonly Curve _curve;

        public Edge(Curve curve)
        {
            _curve = curve;
        }

        public Curve AsCurve() => _curve.Clone();
    }

    public class EdgeArray : List<Edge>
    {
    }

    public class EdgeArrayArray : List<EdgeArray>
    {
    }

    public abstract class Face : GeometryObject
    {
        public EdgeArrayArray EdgeLoops { get; } = new EdgeArrayArray();
    }

    public class PlanarFace : Face
    {
        public XYZ FaceNormal { get; set; }
        public XYZ Origin { get; set; }
    }

    public class FaceArray : List<Face>
    {
    }

    public class Solid : GeometryObject
    {
        public FaceArray Faces { get; } = new FaceArray();
    }
}
