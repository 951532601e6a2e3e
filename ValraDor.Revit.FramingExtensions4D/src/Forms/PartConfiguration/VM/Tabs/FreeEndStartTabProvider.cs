/*
 * Tab provider for the free-end connection tab, which shares the PartConnectionSettingsTab tag
 * with the connection tabs. Its caption comes from FramingLocalizationUtils, and its default
 * images load on construction.
 */
using ValraDor.Revit.FramingExtensions4D.Classes.Utils;
using ValraDor.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs;

namespace ValraDor.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs
{
    public class FreeEndStartTabProvider : MouseMoveChangeImageTabBase
    {
        public FreeEndStartTabProvider()
        {
            TAG = "PartConnectionSettingsTab";
            DisplayName = FramingLocalizationUtils.GetString("globalCaptionFreeEndConnectionSheathing");
            BaseImagePath = "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\Images\\Tabs\\EndConnection\\Free-End-Outer-Inner\\";
            BaseImageName = "EndConnectionTree_Tab3";

            SetDefaultImages();
        }

        /// <summary>
        /// Takes the settings but leaves the images as they were set.
        /// </summary>
        public void RefreshTabImages(SheathingConfigurationVM settings)
        {
            //do nothing
        }
    }
}
