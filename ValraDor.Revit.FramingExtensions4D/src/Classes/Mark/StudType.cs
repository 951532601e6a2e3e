/*
 * Enumerates member roles; INVALID is the zero default, and the king, trimmer and cripple roles
 * count as build-in-place studs in TotalFrameUtils.
 */
namespace ValraDor.Revit.FramingExtensions4D.Classes.Mark;

/// <summary>
/// Role of a framing member.
/// </summary>
public enum StudType
{
    INVALID,
    VerticalStud,
    KingStud,
    TrimmerStud,
    TopTrimmerStud,
    BottomTrimmerStud,
    TopCrippleStud,
    BottomCripleStud,
    HeaderStud,
    TopSupportHeaderStud,
    SillStud,
    TopStud,
    BottomStud,
    NoggingStud,
    WallEndFEnd
}
