namespace ValraDor.Revit.FramingExtensions4D.Forms.SmartAssemblies
{
    /// <summary>Where the dimensions of the cuts and openings are placed.</summary>
    public enum DimensionPositioningRules
    {
        NoRule,
        DropToMainElement
    }
}
