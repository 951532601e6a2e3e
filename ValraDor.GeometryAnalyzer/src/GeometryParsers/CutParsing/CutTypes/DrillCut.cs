using Autodesk.Revit.DB;
using ValraDor.GeometryAnalyzer.Enums;
using ValraDor.GeometryAnalyzer.Models;

namespace ValraDor.GeometryAnalyzer.GeometryParsers.CutParsing.CutTypes;

/// <summary>A drilled hole: its axis and how deep it goes, in feet.</summary>
public class DrillCut : CutInfo
{
    public DrillCut(Line axis, double depth)
    {
        Type = CutType.Drill;
        Axis = axis;
        Depth = depth;
    }

    public Line Axis { get; }
    public double Depth { get; }
}
