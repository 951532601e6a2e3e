using ValraDor.CncWood.Service.Frame.LayeredFrame.Parsed;
using ValraDor.Revit.FramingExtensions4D.Classes.CNC.ExportConfig;

namespace ValraDor.CncWood.ExporterConfiguration
{
    /// <summary>The settings a frame is analysed and exported with.</summary>
    public class FrameAnalyzerConfiguration
    {
        public FrameAnalyzerAdvancedConfig AdvancedConfig { get; set; } = new FrameAnalyzerAdvancedConfig();
        public FrameAnalyzerExportConfig ExportConfig { get; set; } = new FrameAnalyzerExportConfig();

        /// <summary>
        /// The configuration for one layer of the frame: the frame's own, whose sheathing trimming
        /// settings pick the layer's trimming by its side and index.
        /// </summary>
        public FrameAnalyzerConfiguration GetConfigForLayer(ParsedLayerPaneling layer) => this;
    }

    public class FrameAnalyzerAdvancedConfig
    {
        public SheathingTrimmingConfiguration SheathingTrimmingSettings { get; set; } = new SheathingTrimmingConfiguration();
    }

    public class FrameAnalyzerExportConfig
    {
        public FrameElementsExportConfig FrameElementsConfig { get; set; } = new FrameElementsExportConfig();
    }

    public class FrameElementsExportConfig
    {
        /// <summary>Frames are exported turned over, back face up.</summary>
        public bool ExportFlipped { get; set; }
    }
}
