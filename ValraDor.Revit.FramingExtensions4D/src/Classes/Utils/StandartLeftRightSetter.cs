/*
 * Sets end and T-connection flags on neighbouring profile segments at perpendicular joins, based
 * on whether a segment's real pitch counts as 90 degrees. The constructor stores the bottom, slope
 * and direction settings that every pitch check reuses. Each method writes only to the segment it
 * sets and only ever sets flags to true.
 */
using ValraDor.Revit.FramingExtensions4D.Classes.DataClasses.Profile;
using Autodesk.Revit.DB;

namespace ValraDor.Revit.FramingExtensions4D.Classes.Utils;

public class StandartLeftRightSetter : ILeftRightSetter
{
    private readonly bool _bottom;
    private readonly bool _rotateBySlope;
    private readonly XYZ _bottomToTopDirection;
    private readonly bool setLeftRightInPerpendicularJoins = true;
    public StandartLeftRightSetter(bool bottom, bool rotateBySlope, XYZ bottomToTopDirection)
    {
        _bottom = bottom;
        _rotateBySlope = rotateBySlope;
        _bottomToTopDirection = bottomToTopDirection;
    }
    public void CurrentIsPerpendicularSetNext<T>(T current, T next) where T: ProfileSegment
    {
        if (setLeftRightInPerpendicularJoins)
        {
            // The pitch of current decides the flag on next: a 90-degree pitch marks next's end as
            // left, and any other pitch marks a T-connection start.
            if (MitterByParameters.IsAngle90(current.GetRealPitch(_rotateBySlope, _bottomToTopDirection), _bottom))
            {
                next.IsEndLeft = true;
            }
            else
            {
                next.IsTConnectionStart = true;
            }
        }
    }

    public void NextIsPerpendicularSetCurrent<T>(T current, T next) where T : ProfileSegment
    {
        if (setLeftRightInPerpendicularJoins)
        {
            // The test is inverted here: a non-90 pitch of next marks current's end as right, and
            // a 90-degree pitch marks a T-connection end.
            if (!MitterByParameters.IsAngle90(next.GetRealPitch(_rotateBySlope, _bottomToTopDirection), _bottom))
            {
                current.IsEndRight = true;
            }
            else
            {
                current.IsTConnectionEnd = true;
            }
        }
    }
}
