namespace ValraDor.GeometryAnalyzer.GeometryParsers.BeamParsers.Interfaces;

/// <summary>A beam measured from its solid: length along its axis, width and height of its section.</summary>
public interface IParsedBeam
{
    double Length { get; }
    double Width { get; }
    double Height { get; }
}
