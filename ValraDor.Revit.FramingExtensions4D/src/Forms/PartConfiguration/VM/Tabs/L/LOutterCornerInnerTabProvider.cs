/*
 * Tab provider for the L-connection outer-corner inner tab. In the base class, its base name
 * LConnectionTree_Tab1 gains the _2D and _3D suffixes to give the default images, for example
 * LConnectionTree_Tab1_2D.png.
 */
using ValraDor.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs;

namespace ValraDor.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.L
{
    public class LOutterCornerInnerTabProvider : MouseMoveChangeImageTabBase
    {
        public LOutterCornerInnerTabProvider()
        {
            TAG = "PartConnectionSettingsTab";
            DisplayName = Ac.Mui.Localization.GetString("globalCaptionOuterInnerSheating");
            BaseImagePath = "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\Images\\Tabs\\L\\Outer-Corner-Inner-Sheating\\";
            BaseImageName = "LConnectionTree_Tab1";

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
