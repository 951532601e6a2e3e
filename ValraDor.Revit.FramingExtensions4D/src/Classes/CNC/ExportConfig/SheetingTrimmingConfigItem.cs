namespace ValraDor.Revit.FramingExtensions4D.Classes.CNC.ExportConfig;

/// <summary>How one position of a sheathing layer is trimmed; tilt in radians.</summary>
public class SheetingTrimmingConfigItem
{
    public SheetingTrimmingPosition Position { get; set; }
    public bool Perform { get; set; }
    public TrimmingDirection Direction { get; set; }
    public TrimmingOperationType CommandCode { get; set; }
    public int ControlCode { get; set; }
    public double TiltAngle { get; set; }
    public bool CombineTrimmingBetweenLayers { get; set; }

    /// <summary>Both items trim their position the same way.</summary>
    public bool AreConfigItemEqual(SheetingTrimmingConfigItem other) =>
        other != null && Position == other.Position && Perform == other.Perform && Direction == other.Direction
        && CommandCode == other.CommandCode && ControlCode == other.ControlCode && TiltAngle == other.TiltAngle
        && CombineTrimmingBetweenLayers == other.CombineTrimmingBetweenLayers;
}
