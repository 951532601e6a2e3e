/*
 * Tab for the inner sheathing start-end connection, set up like the other end-connection tabs
 * under the PartConnectionSettingsTab tag. It has its own caption key, image folder and
 * EndConnectionTree_Tab1 image, all assigned before SetDefaultImages.
 */
using Ac.Mui;
using ValraDor.Revit.FramingExtensions4D.Classes.Utils;

namespace ValraDor.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.F;

public class FreeStartEndInner : MouseMoveChangeImageTabBase
{
    public FreeStartEndInner()
    {
        TAG = "PartConnectionSettingsTab";
        DisplayName = Localization.GetString("globalCaptionStartEndConnectionInnerSheathing");

        BaseImagePath = @"pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\Forms\PartConfiguration\Resources\Images\Tabs\EndConnection\Start-End-Connection-Inner\";
        BaseImageName = "EndConnectionTree_Tab1";

        SetDefaultImages();
    }

    public void RefreshTabImages(SheathingConfigurationVM settings)
    {
    }
}
