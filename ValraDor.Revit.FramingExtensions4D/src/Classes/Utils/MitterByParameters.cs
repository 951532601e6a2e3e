using System;

namespace ValraDor.Revit.FramingExtensions4D.Classes.Utils;

public static class MitterByParameters
{
    /// <summary>
    /// Revit's angle tolerance, in radians (0.1 degree).
    /// </summary>
    public const double AngleTolerance = 0.00174532925199433;

    /// <summary>
    /// True when the pitch, in radians from the horizontal, is a right angle, whether the
    /// segment belongs to the bottom or the top profile.
    /// </summary>
    public static bool IsAngle90(double pitch, bool bottom) => Math.Abs(pitch - Math.PI / 2) < AngleTolerance;
}
