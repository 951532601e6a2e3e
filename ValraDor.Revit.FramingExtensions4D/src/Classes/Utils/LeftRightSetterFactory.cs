/*
 * Picks an ILeftRightSetter from the caller's flags: either a setter that does nothing or one that
 * marks join flags.
 */
using Autodesk.Revit.DB;

namespace ValraDor.Revit.FramingExtensions4D.Classes.Utils;

public static class LeftRightSetterFactory
{
    public static ILeftRightSetter Create(bool bottom, bool rotateBySlope, XYZ bottomToTopDirection, bool miter, bool isertRidges, bool applyMitterOffToWallToolMitterTopBottomPlates)
    {
        var isMitter = false;
        // Example: with isertRidges false, miter true gives the empty setter; with isertRidges
        // true, the standard setter is always returned.
        if (!isertRidges)
        {
            if (miter || !applyMitterOffToWallToolMitterTopBottomPlates)
            {
                isMitter = true;
            }
        }
        if (isMitter)
        {
            return new EmptyLeftRightSetter();
        }
        return new StandartLeftRightSetter(bottom, rotateBySlope, bottomToTopDirection);
    }
}
