/*
 * Kinds of cut; DrillCut sets Drill, and Unknown is the zero default.
 */
namespace ValraDor.GeometryAnalyzer.Enums;

public enum CutType
{
    Unknown,
    Drill
}
