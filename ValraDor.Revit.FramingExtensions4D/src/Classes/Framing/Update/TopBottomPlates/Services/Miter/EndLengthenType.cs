namespace ValraDor.Revit.FramingExtensions4D.Classes.Framing.Update.TopBottomPlates.Services.Miter;

/// <summary>
/// Where the lengthening of a plate end comes from.
/// </summary>
public enum EndLengthenType
{
    AutoCalculatedFromProfile,
    ExternallyLengthenedByOtherElements
}
