namespace ValraDor.Revit.FramingExtensions4D.Classes.Framing.Nogging
{
    /// <summary>Manages the noggings between two stud arrays.</summary>
    internal class TwoArrayNoggingsManager
    {
    }
}
