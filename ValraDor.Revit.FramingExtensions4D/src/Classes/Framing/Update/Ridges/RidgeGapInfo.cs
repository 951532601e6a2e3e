/*
 * Groups a ridge, the profile segments beside it, a beam count and a ridge block as public mutable
 * fields.
 */
using ValraDor.Revit.FramingExtensions4D.Classes.DataClasses;
using ValraDor.Revit.FramingExtensions4D.Classes.DataClasses.Profile;

namespace ValraDor.Revit.FramingExtensions4D.Classes.Framing.Update.Ridges;

public class RidgeGapInfo
{
    public Ridge Ridge;
    public ProfileSegment SegmentOnLeft;
    public ProfileSegment SegmentOnRight;
    /// <summary>
    /// Defaults to zero, and nothing here checks its range.
    /// </summary>
    public int CountOfRidgeBeams;
    public RidgeBlock RidgeBlock;
}
