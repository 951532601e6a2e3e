/*
 * Tab provider for the sheathing dimensions tab, whose tag equals its image base name. In the base
 * class that name gains the _2D and _3D suffixes to give the default images.
 */
using ValraDor.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs;

namespace ValraDor.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs
{
    public class SheatingDimensionsTabProvider : MouseMoveChangeImageTabBase
    {
        public SheatingDimensionsTabProvider()
        {
            TAG = "SheathingDimensionsTree_Tab1";
            DisplayName = Ac.Mui.Localization.GetString("globalCaptionSheatingDimensions");
            BaseImagePath = "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\Images\\Tabs\\SheatingDimensions\\";
            BaseImageName = "SheathingDimensionsTree_Tab1";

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
