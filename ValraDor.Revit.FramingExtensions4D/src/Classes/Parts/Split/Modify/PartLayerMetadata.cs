using ValraDor.Revit.FramingExtensions4D.Classes.CNC.ExportConfig;

namespace ValraDor.Revit.FramingExtensions4D.Classes.Parts.Split.Modify
{
    /// <summary>
    /// What an existing part layer has, as its modification window shows it: its side of the
    /// core, and the openings and connections its parts meet.
    /// </summary>
    public class PartLayerMetadata
    {
        public LayerType LayerType { get; set; } = LayerType.Exterior;

        public bool HasOpenings { get; set; }

        public bool HasLOuterCorner { get; set; }

        public bool HasLInnerCorner { get; set; }

        public bool HasVOuterCorner { get; set; }

        public bool HasVInnerCorner { get; set; }

        public bool HasTConnection { get; set; }

        public bool HasStartEndConnection { get; set; }

        public bool HasFreeStart { get; set; }

        public bool HasFreeEnd { get; set; }
    }

    /// <summary>A part layer whose openings alone are modified.</summary>
    public class ModifyOpeningPartLayerMetadata : PartLayerMetadata
    {
    }
}
