using System;
using Autodesk.Revit.DB;

namespace ValraDor.Revit.FramingExtensions4D.Classes.DataClasses.Profile;

/// <summary>
/// One straight segment of a plate profile, with the flags of how its ends join.
/// </summary>
public class ProfileSegment
{
    public ProfileSegment(Line line)
    {
        Line = line;
    }

    public Line Line { get; }

    public bool IsEndLeft { get; set; }

    public bool IsEndRight { get; set; }

    public bool IsTConnectionStart { get; set; }

    public bool IsTConnectionEnd { get; set; }

    /// <summary>
    /// Angle between the segment and the horizontal, in radians from 0 (level) to pi/2 (plumb).
    /// A frame rotated by the slope measures against its own bottom-to-top direction, any other
    /// frame against the world's vertical.
    /// </summary>
    public double GetRealPitch(bool rotateBySlope, XYZ bottomToTopDirection)
    {
        var up = rotateBySlope ? bottomToTopDirection : XYZ.BasisZ;
        return Math.Abs(Math.PI / 2 - Line.Direction.AngleTo(up));
    }
}
