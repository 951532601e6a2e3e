/*
 * Holds a custom connection next to a settings object with two boolean flags, both of which
 * default to true.
 */
using ValraDor.Revit.FramingExtensions4D.Classes.Joins.CustomFramingJoins.Model;

namespace ValraDor.Revit.FramingExtensions4D.Classes.Framing.Update.Ridges;

public class RidgeBlock
{
    public RidgeBlock()
    {
    }

    public CustomConnectionBase Block { get; set; }
    /// <summary>
    /// A new block starts with default settings instead of null.
    /// </summary>
    public RidgeBlockSettings BlockSettings { get; set; } = new();
}

public class RidgeBlockSettings
{
    public bool RotateFacingOfStudToOutsideOfFrame { get; set; } = true;
    public bool AllowOnlyOneHighestRidge { get; set; } = true;
}
