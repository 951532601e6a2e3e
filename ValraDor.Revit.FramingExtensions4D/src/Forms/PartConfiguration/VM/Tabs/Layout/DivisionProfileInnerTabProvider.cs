/*
 * Inner-sheathing tab for division profile settings. It uses the DivisionProfileTab tag with the
 * same caption key and Sheathing_LayoutTree_Tab1 image as the other inner layout tabs, set before
 * SetDefaultImages is called.
 */
using ValraDor.CommonControls.UI.TreeConfiguration.Classes;
using ValraDor.Revit.FramingExtensions4D.Classes.Utils;

namespace ValraDor.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Layout;

public class DivisionProfileInnerTabProvider : MouseMoveChangeImageTabBase
{
    public DivisionProfileInnerTabProvider()
    {
        TAG = "DivisionProfileTab";
        DisplayName = FramingLocalizationUtils.GetString("globalCaptionInnerSheating");

        BaseImagePath = @"pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\Forms\PartConfiguration\Resources\Images\Tabs\SheathingLayout\";
        BaseImageName = "Sheathing_LayoutTree_Tab1";

        SetDefaultImages();
    }

    public void RefreshTabImages(SheathingConfigurationVM settings)
    {
    }
}
