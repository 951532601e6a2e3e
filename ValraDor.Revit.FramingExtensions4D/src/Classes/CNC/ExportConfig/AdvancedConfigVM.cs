namespace ValraDor.Revit.FramingExtensions4D.Classes.CNC.ExportConfig;

/// <summary>The advanced settings of a CNC export, which its configuration tree edits.</summary>
public class AdvancedConfigVM
{
}

/// <summary>What the advanced export settings tree shows of a node, kept by the node for its templates.</summary>
public class AdvancedExportSettingsVisibility
{
}
