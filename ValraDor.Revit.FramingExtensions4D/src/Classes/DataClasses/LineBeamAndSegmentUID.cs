using ValraDor.Revit.FramingExtensions4D.Classes.Mark;
using Autodesk.Revit.DB;

namespace ValraDor.Revit.FramingExtensions4D.Classes.DataClasses;

/// <summary>
/// A line of a frame with the beam placed on it, the uid of its profile segment and the role of
/// the member.
/// </summary>
public class LineBeamAndSegmentUID
{
    public LineBeamAndSegmentUID(Line segmentLine, string segmentUid, FamilyInstance segmentBeam, StudType typeOfStud)
    {
        SegmentLine = segmentLine;
        SegmentUid = segmentUid;
        SegmentBeam = segmentBeam;
        TypeOfStud = typeOfStud;
    }

    public Line SegmentLine { get; }

    public string SegmentUid { get; }

    public FamilyInstance SegmentBeam { get; }

    public StudType TypeOfStud { get; }
}
