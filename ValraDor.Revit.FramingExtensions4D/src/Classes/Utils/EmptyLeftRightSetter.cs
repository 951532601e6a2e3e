/*
 * Implements ILeftRightSetter with both methods doing nothing, so segments keep whatever join
 * flags they already have.
 */
using ValraDor.Revit.FramingExtensions4D.Classes.DataClasses.Profile;

namespace ValraDor.Revit.FramingExtensions4D.Classes.Utils;

public class EmptyLeftRightSetter : ILeftRightSetter
{
    public void CurrentIsPerpendicularSetNext<T>(T current, T next) where T : ProfileSegment
    {
    }

    public void NextIsPerpendicularSetCurrent<T>(T current, T next) where T : ProfileSegment
    {
    }
}
