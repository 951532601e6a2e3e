/*
 * Tab for siding trimming settings. It sets its tag, a caption from a key with default text, and
 * the SidingTrimming_Tab image in the CNC folder, then calls SetDefaultImages once the image path
 * and name are set.
 */
using ValraDor.Revit.FramingExtensions4D.Classes.CNC.ExportConfig;
using ValraDor.Revit.FramingExtensions4D.Classes.Utils;

namespace ValraDor.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Cnc;

public class SidingTrimmingConfigTab : MouseMoveChangeImageTabBase
{
    public SidingTrimmingConfigTab()
    {
        TAG = "SidingTrimmingConfigTab";
        DisplayName = FramingLocalizationUtils.GetString("globalCaptionSidingTrimming", "Siding Trimming");
        BaseImagePath = @"pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\Forms\PartConfiguration\Resources\Images\Tabs\CNC\";
        BaseImageName = "SidingTrimming_Tab";

        SetDefaultImages();
    }

    public void RefreshTabImages(AdvancedConfigVM settings)
    {
    }
}
