using ValraDor.Revit.FramingExtensions4D.Classes.DataClasses.Opening;

namespace ValraDor.Revit.FramingExtensions4D.Classes.DataClasses.Framing;

/// <summary>
/// Settings of free vertical noggings, as a frame's vertical free nogging rule holds them.
/// </summary>
public class VerticalFreeNogingInfo : AdditionalSerializableSettingsBase
{
    public VerticalFreeNoggingSettings Settings { get; set; } = new();
}

public class VerticalFreeNoggingSettings
{
    public OpeningFramingSettings OpeningSettings { get; set; } = new();
}

public class OpeningFramingSettings
{
    /// <summary>
    /// True to leave the studs built in place around openings (king, trimmer and cripple studs)
    /// out of the lines that guide noggings.
    /// </summary>
    public bool DontTakeBuildInPlace { get; set; }
}
