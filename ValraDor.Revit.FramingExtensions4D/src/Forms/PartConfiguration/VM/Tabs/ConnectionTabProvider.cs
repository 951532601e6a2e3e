/*
 * Tab provider for the T-connection settings tab: it sets the tag, the localized caption and the
 * image folder, then loads the default 2D and 3D images through the base class.
 */
using ValraDor.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs;

namespace ValraDor.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs
{
    public class ConnectionTabProvider : MouseMoveChangeImageTabBase
    {
        public ConnectionTabProvider()
        {
            TAG = "PartConnectionSettingsTab";
            DisplayName = Ac.Mui.Localization.GetString("globalCaptionTConnectionInnerSheating");
            BaseImagePath = "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\Images\\Tabs\\T\\";
            BaseImageName = "TConnectionTree_Tab1";

            SetDefaultImages();
        }

        /// <summary>
        /// Accepts the settings but leaves the tab images unchanged.
        /// </summary>
        public void RefreshTabImages(SheathingConfigurationVM settings)
        {
            //do nothing
        }
    }
}
