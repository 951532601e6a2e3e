namespace ValraDor.Revit.FramingExtensions4D.FramingJoins
{
    /// <summary>How a frame member ends at a join, by the members it meets along each axis.</summary>
    public enum FrameEndType
    {
        _0Y2X
    }
}
