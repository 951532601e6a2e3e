using ValraDor.GeometryAnalyzer.GeometryParsers.BeamParsers.Interfaces;

namespace ValraDor.GeometryAnalyzer.GeometryParsers.BrickParsers;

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
