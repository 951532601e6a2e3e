/*
 * Tab providers for the smart-assemblies settings tree. Each constructor sets a tag, a display
 * name and a side image. Each RefreshTabImages builds an inner image name as a base name plus
 * suffix codes for active options, then ".png", and assigns it as a relative path under
 * Resources\Images\SM\Tabs. The window view model finds and calls RefreshTabImages by name through
 * reflection on every settings change, so the method name and its single settings parameter must
 * stay as they are. Exceptions are swallowed, leaving the previous image.
 */
using ValraDor.CommonControls.UI.TreeConfiguration.Classes;
using ValraDor.Revit.FramingExtensions4D.Forms.SmartAssemblies;
using ValraDor.Revit.FramingExtensions4D.Forms.SmartAssemblies.DimensioningConfig;
using System.Text;

namespace ValraDor.Revit.FramingExtensions4D.Forms

{
    public class CommonDimensioningInViewTabProvider: TreeViewTabProviderBase
    {
        public CommonDimensioningInViewTabProvider()
        {
            TAG = "CommonDimensioningInView";
            DisplayName = "Common Dimensioning in View";
            TabOutterImage = @"pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\Forms\Resources\Images\SM\TabSide\CommonDimensioningSide.png";
        }

        /// <summary>
        /// The codes F, S and B are appended in that order for the priority checks that return
        /// true. For example, Front and Back true gives CommonDimensioningFB.png, and all false
        /// gives CommonDimensioning.png.
        /// </summary>
        public void RefreshTabImages(SmartAssembliesSettingsVM settings)
        {
            try
            {
                string img = "CommonDimensioning";
                if (settings.MainElementPriorities.Front()) img += "F";
                if (settings.MainElementPriorities.Side()) img += "S";
                if (settings.MainElementPriorities.Back()) img += "B";
                img += ".png";
                TabInnerImage = @"..\Resources\Images\SM\Tabs\" + img;
            }
            catch
            {
            }
        }
    }

    

    public class DimensioningRulesTabProvider : TreeViewTabProviderBase
    {
        public DimensioningRulesTabProvider()
        {
            TAG = "DimensioningRules";
            DisplayName = "Dimensioning Rules";
            TabOutterImage = @"pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\Forms\Resources\Images\SM\TabSide\DimensioningRulesSide.png";
        }
        public void RefreshTabImages(SmartAssembliesSettingsVM settings)
        {
            try
            {
                string img = "DimensioningRules";
                // The two checks are independent, but a rule can match only one of them. Any other
                // rule adds no code, giving DimensioningRules.png.
                if (settings.PositioningRule == DimensionPositioningRules.DropToMainElement) img += "TL";
                if (settings.PositioningRule == DimensionPositioningRules.NoRule) img += "NS";
                img += ".png";
                TabInnerImage = @"..\Resources\Images\SM\Tabs\" + img;
            }
            catch
            {
            }
        }
    }

    public class NonStandartCutsTabProvider : TreeViewTabProviderBase
    {
        public NonStandartCutsTabProvider()
        {
            TAG = "NonStandartCuts";
            DisplayName = "NonStandardCuts";
            TabOutterImage = @"pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\Forms\Resources\Images\SM\TabSide\NonStandartCutsSide.png";
        }
        public void RefreshTabImages(SmartAssembliesSettingsVM settings)
        {
            try
            {
                string img = "NonStandartCuts";
                // Rules other than these two add no code.
                if (settings.PositioningRule == DimensionPositioningRules.DropToMainElement) img += "TL";
                else if (settings.PositioningRule == DimensionPositioningRules.NoRule) img += "NS";

                if (settings.JoinNonStandartCuts) img += "J";

                img += ".png";

                TabInnerImage = @"..\Resources\Images\SM\Tabs\" + img;
            }
            catch
            {
            }
        }
    }

    public class StandartCutsTabProvider : TreeViewTabProviderBase
    {
        public StandartCutsTabProvider()
        {
            TAG = "StandartCuts";
            DisplayName = "StandardCuts";
            TabOutterImage = @"pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\Forms\Resources\Images\SM\TabSide\StandartCutsSide.png";
        }

        public void RefreshTabImages(SmartAssembliesSettingsVM settings)
        {
            try
            {
                string img = "StandartCuts";
                if (settings.PositioningRule == DimensionPositioningRules.DropToMainElement) img += "TL";
                else if (settings.PositioningRule == DimensionPositioningRules.NoRule) img += "NS";

                // The combined join takes precedence over the standard-only join. With both set,
                // only "JALL" is added. For example, DropToMainElement with both joins gives
                // StandartCutsTLJALL.png.
                if (settings.JoinStandartAndNonStandartCuts) img += "JALL";
                else if (settings.JoinStandartCuts) img += "J";

                img += ".png";

                TabInnerImage = @"..\Resources\Images\SM\Tabs\" + img;
            }
            catch
            {
            }
        }
    }

    public class OpeningsTabProvider : TreeViewTabProviderBase
    {
        public OpeningsTabProvider()
        {
            TAG = "Openings";
            DisplayName = "Openings";
            TabOutterImage = @"pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\Forms\Resources\Images\SM\TabSide\OpeningsSide.png";
        }

        public void RefreshTabImages(SmartAssembliesSettingsVM settings)
        {
            try
            {
                string img = "Openings";
                if (settings.PositioningRule == DimensionPositioningRules.DropToMainElement) img += "TL";
                else if (settings.PositioningRule == DimensionPositioningRules.NoRule) img += "NS";

                if (settings.JoinOpeningsInOneLine) img += "J";

                // The comparison is strictly greater than 4, so a threshold of 4 gives "DC" and 5
                // gives "DO". Exactly one of the two is always appended. For example, NoRule,
                // joined, with threshold 6 gives OpeningsNSJDO.png.
                if (settings.CutIsOpeningIfBiggerThen > 4) img += "DO";
                else img += "DC";
                img += ".png";

                TabInnerImage = @"..\Resources\Images\SM\Tabs\" + img;
            }
            catch
            {
            }
        }
    }

    public class MeSlitOnEqualityTabProvider : TreeViewTabProviderBase
    {
        public MeSlitOnEqualityTabProvider()
        {
            TAG = "MESlitOnEquality";
            DisplayName = "Split Dimensions on Equality";
            TabOutterImage = @"pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\Forms\Resources\Images\SM\TabSide\JointDimensionsSide.png";
        }

        public void RefreshTabImages(SmartAssembliesSettingsVM settings)
        {
            try
            {
                string img = "JointDimensions";

                // With splitting off, the result is JointDimensions.png.
                if (settings.MainElementSplitOnEquality.SplitDimensionsOnEquality) img += "J";

                img += ".png";

                TabInnerImage = @"..\Resources\Images\SM\Tabs\" + img;
            }
            catch
            {
            }
        }
    }

    public class SmartDimensioningTabProvider : TreeViewTabProviderBase
    {
        public SmartDimensioningTabProvider()
        {
            TAG = "SmartDimensioningTabTemplate";
            // Unlike the other providers, the display name comes from localization.
            DisplayName = Ac.Mui.Localization.GetString("globalCaptionSmartDimensions");
            TabOutterImage = @"pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\Forms\Resources\Images\SM\TabSide\SmartDimensionsSide.png";
            TabInnerImage = @"pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\Forms\Resources\Images\SM\Tabs\SmartDimensionsBottom.png";
        }

        /// <summary>
        /// This method is empty, so both images stay as the constructor set them. It is still found
        /// and called by the reflective refresh.
        /// </summary>
        public void RefreshTabImages(SmartAssembliesSettingsVM settings)
        {
        }
    }


}
