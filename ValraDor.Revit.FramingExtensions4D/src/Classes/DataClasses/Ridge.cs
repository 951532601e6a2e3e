namespace ValraDor.Revit.FramingExtensions4D.Classes.DataClasses;

/// <summary>
/// A ridge of a plate profile.
/// </summary>
public class Ridge
{
}
