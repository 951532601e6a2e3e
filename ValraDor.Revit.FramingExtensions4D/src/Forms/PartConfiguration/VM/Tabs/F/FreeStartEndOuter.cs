/*
 * Tab for the outer sheathing start-end connection under the PartConnectionSettingsTab tag. It has
 * its own caption key, image folder and EndConnectionTree_Tab2 image, all assigned before
 * SetDefaultImages is called.
 */
using Ac.Mui;
using ValraDor.Revit.FramingExtensions4D.Classes.Utils;

namespace ValraDor.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.F;

public class FreeStartEndOuter : MouseMoveChangeImageTabBase
{
    public FreeStartEndOuter()
    {
        TAG = "PartConnectionSettingsTab";
        DisplayName = Localization.GetString("globalCaptionStartEndConnectionOuterSheathing");

        BaseImagePath = @"pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\Forms\PartConfiguration\Resources\Images\Tabs\EndConnection\Start-End-Connection-Outer\";
        BaseImageName = "EndConnectionTree_Tab2";

        SetDefaultImages();
    }

    public void RefreshTabImages(SheathingConfigurationVM settings)
    {
    }
}
