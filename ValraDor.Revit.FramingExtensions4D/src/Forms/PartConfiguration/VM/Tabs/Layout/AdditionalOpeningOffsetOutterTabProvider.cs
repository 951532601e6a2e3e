/*
 * Outer-sheathing counterpart of the additional opening offset tab, under the same
 * AdditionalOpeningOffsetTab tag. It uses the outer sheathing caption key and
 * Sheathing_LayoutTree_Tab2 from the sheathing layout image folder.
 */
using ValraDor.Revit.FramingExtensions4D.Classes.Utils;

namespace ValraDor.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Layout;

public class AdditionalOpeningOffsetOutterTabProvider : MouseMoveChangeImageTabBase
{
    public AdditionalOpeningOffsetOutterTabProvider()
    {
        TAG = "AdditionalOpeningOffsetTab";
        DisplayName = FramingLocalizationUtils.GetString("globalCaptionOuterSheating");

        BaseImagePath = @"pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\Forms\PartConfiguration\Resources\Images\Tabs\SheathingLayout\";
        BaseImageName = "Sheathing_LayoutTree_Tab2";

        SetDefaultImages();
    }

    public void RefreshTabImages(SheathingConfigurationVM settings)
    {
    }
}
