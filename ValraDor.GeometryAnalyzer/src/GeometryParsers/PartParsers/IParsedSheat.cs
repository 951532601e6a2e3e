using Autodesk.Revit.DB;
using ValraDor.Geometry.Models;

namespace ValraDor.GeometryAnalyzer.GeometryParsers.PartParsers;

/// <summary>One parsed sheathing sheet: its part element, its bounding planes and its length taken from its solids, in feet.</summary>
public interface IParsedSheat
{
    Element E { get; }
    BoundingPlanes BP { get; }
    double L_by_Solids_PV { get; }
}

public class ParsedSheat : IParsedSheat
{
    public ParsedSheat(Element e, BoundingPlanes bp, double lengthBySolids)
    {
        E = e;
        BP = bp;
        L_by_Solids_PV = lengthBySolids;
    }

    public Element E { get; }
    public BoundingPlanes BP { get; }
    public double L_by_Solids_PV { get; }
}
