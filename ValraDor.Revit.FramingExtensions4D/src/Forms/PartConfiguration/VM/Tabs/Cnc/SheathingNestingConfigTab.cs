/*
 * Tree tab for sheathing nesting settings. Unlike the image tabs, it derives from
 * TreeViewTabProviderBase and sets only a fixed TAG, plus a caption and group box title looked up
 * from the keys and default texts passed in.
 */
using ValraDor.CommonControls.UI.TreeConfiguration.Classes;
using ValraDor.Revit.FramingExtensions4D.Classes.Utils;

namespace ValraDor.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Cnc;

public class SheathingNestingConfigTab : TreeViewTabProviderBase
{
    public SheathingNestingConfigTab(string displayNameMlCode, string displayNameDefault, string groupBoxNameMlCode, string groupBoxNameDefault)
    {
        TAG = "SheathingNestingTab";
        DisplayName = FramingLocalizationUtils.GetString(displayNameMlCode, displayNameDefault);
        GroupBoxDisplayName = FramingLocalizationUtils.GetString(groupBoxNameMlCode, groupBoxNameDefault);
    }
}
