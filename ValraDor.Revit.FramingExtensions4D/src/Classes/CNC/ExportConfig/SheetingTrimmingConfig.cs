using System.Collections.Generic;

namespace ValraDor.Revit.FramingExtensions4D.Classes.CNC.ExportConfig;

/// <summary>The trimming settings of the sheathing layers it is valid for; lengths in feet.</summary>
public class SheetingTrimmingConfig
{
    public string Uid { get; set; } = System.Guid.NewGuid().ToString();
    public SheathingLayersSelection ValidForLayers { get; set; } = new SheathingLayersSelection();
    public List<SheetingTrimmingConfigItem> Items { get; set; } = new List<SheetingTrimmingConfigItem>();

    /// <summary>Loops of lines all shorter than this are trimmed with RectangularHoleTrimOverrideSizeCommand.</summary>
    public double RectangularHoleTrimOverrideSize { get; set; }
    public TrimmingOperationType RectangularHoleTrimOverrideSizeCommand { get; set; }
    public RoundOvelappingHolesOperationType OvelerlappingRoundHolesCommandType { get; set; }
    /// <summary>Round holes wider than this are written with LargeRoundHolesCommandType.</summary>
    public double LargeRoundHolesDiameter { get; set; }
    public RoundOvelappingHolesOperationType LargeRoundHolesCommandType { get; set; }
    public RoundOvelappingHolesOperationType RoundHolesCommandType { get; set; }
    public bool TreatRoundEdgeHolesAsInner { get; set; }
    /// <summary>Sheets at least this long are whole factory sheets, whose side edges need no trim.</summary>
    public double NominalSheathingWidth { get; set; }

    /// <summary>The item of the position; a position without one is not trimmed.</summary>
    public SheetingTrimmingConfigItem GetConfigItem(SheetingTrimmingPosition position) =>
        Items.Find(i => i.Position == position) ?? new SheetingTrimmingConfigItem { Position = position };
}

/// <summary>The sheathing layers, by index from the core on each side, that a configuration applies to.</summary>
public class SheathingLayersSelection
{
    public List<int> ExteriorLayers { get; set; } = new List<int>();
    public List<int> InteriorLayers { get; set; } = new List<int>();

    public bool IsValidFor(LayerType layerType, int sheathingIndexFromCore) => layerType switch
    {
        LayerType.Exterior => ExteriorLayers.Contains(sheathingIndexFromCore),
        LayerType.Interior => InteriorLayers.Contains(sheathingIndexFromCore),
        _ => false
    };

    /// <summary>Makes the selection apply to the other side: the exterior layers become the interior ones and back.</summary>
    public void InverseUtilizedLayers() => (ExteriorLayers, InteriorLayers) = (InteriorLayers, ExteriorLayers);
}
