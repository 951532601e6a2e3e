using System.Collections.Generic;
using System.Linq;

namespace ValraDor.Revit.FramingExtensions4D.Classes.CNC.ExportConfig;

/// <summary>The sheathing trimming configurations of a frame, each valid for some of its layers.</summary>
public class SheathingTrimmingConfiguration
{
    public List<SheetingTrimmingConfig> ConfigItems { get; set; } = new List<SheetingTrimmingConfig>();

    /// <summary>The first configuration valid for the layer; a layer that none covers gets one that trims nothing.</summary>
    public SheetingTrimmingConfig GetConfigurationByLayerIndex(LayerType layerType, int sheathingIndexFromCore) =>
        ConfigItems.FirstOrDefault(c => c.ValidForLayers.IsValidFor(layerType, sheathingIndexFromCore)) ?? new SheetingTrimmingConfig();
}
