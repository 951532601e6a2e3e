namespace ValraDor.Revit.FramingExtensions4D.Classes.DataClasses.Opening.OpeningModel.Configurations;

/// <summary>
/// How cripple studs are placed above an opening.
/// </summary>
public class TopCrippleSettings
{
    public bool PlaceTopCripples { get; set; } = true;

    public double Spacing { get; set; }
}
