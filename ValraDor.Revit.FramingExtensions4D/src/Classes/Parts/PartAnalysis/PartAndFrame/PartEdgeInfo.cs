using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace ValraDor.Revit.FramingExtensions4D.Classes.Parts.PartAnalysis.PartAndFrame;

/// <summary>The side of a part (or of one of its loops) that an edge bounds.</summary>
public enum EdgePosition
{
    Bottom,
    Top,
    Left,
    Right
}

public enum PartEdgeType
{
    /// <summary>An edge of the part's profile face.</summary>
    InProfileCurve
}

/// <summary>Whether an edge is on the outline of the profile or on a loop inside it.</summary>
public enum PartEdgePosition
{
    Exterior,
    Interior
}

public class PartEdgeInfo
{
    public PartEdgeType EdgeType { get; set; }
    public Curve EdgeCurve { get; set; }
    public PartEdgePosition EdgePositionByProfile { get; set; }
}

public class PartSideInfo
{
    public List<PartEdgeInfo> Edges { get; } = new List<PartEdgeInfo>();
}

/// <summary>The edges of a part's profile, by side.</summary>
public class PartProfileModel
{
    private readonly Dictionary<EdgePosition, PartSideInfo> _sides = new Dictionary<EdgePosition, PartSideInfo>();

    public PartSideInfo GetParticularPartSideInfo(EdgePosition position)
    {
        if (!_sides.TryGetValue(position, out var side))
        {
            _sides[position] = side = new PartSideInfo();
        }
        return side;
    }
}

public class PartAnalysisInfo
{
    public Element Part { get; set; }
    public PartProfileModel ProfileModel { get; } = new PartProfileModel();
}
