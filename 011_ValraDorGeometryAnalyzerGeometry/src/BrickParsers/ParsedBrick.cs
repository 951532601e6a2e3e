using ValraDor.GeometryAnalyzer.GeometryParsers.BeamParsers.Interfaces;

namespace ValraDor.GeometryAnalyzer.GeometryParsers.BeamParsers.Interfaces
{
    /// <summary>A beam measured from its solid: length along its axis, width and height of its section.</summary>
    public interface IParsedBeam
    {
        double Length { get; }
        double Width { get; }
        double Height { get; }
    }
}

namespace ValraDor.GeometryAnalyzer.GeometryParsers.BrickParsers
{
    /// <summary>A brick (a block of a layer) parsed from geometry, with the beam it is made as.</summary>
    public interface IParsedBrick
    {
        IParsedBeam ParsedBeam { get; }
    }

    public class ParsedBeam : IParsedBeam
    {
        public double Length { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }
    }

    public class ParsedBrick : IParsedBrick
    {
        public IParsedBeam ParsedBeam { get; set; }
    }
}
