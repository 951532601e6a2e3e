/*
 * Two tab providers for the settings tree pick their tab images from the current
 * dimensioning-priority and note-positioning settings. Each RefreshTabImages starts from a base
 * file name, appends short suffix codes for the active options, and assigns the resulting path to
 * an inherited image property. The window view model calls these methods with the shared settings
 * object whenever a setting changes. Any exception is swallowed, so the image keeps its previous
 * value.
 */
using ValraDor.CommonControls.UI.TreeConfiguration.Classes;
using ValraDor.Revit.FramingExtensions4D.Forms.SmartAssemblies.DimensioningConfig;
using ValraDor.Revit.FramingExtensions4D.Forms.SmartAssemblies.Priority;



namespace ValraDor.Revit.FramingExtensions4D.Forms

{
    /// <summary>
    /// Its side image shows which dimensionable item type is currently selected in the priority
    /// list. The inner image stays fixed from the constructor.
    /// </summary>
    public class DimensionPriorityTabProvider : TreeViewTabProviderBase
    {
        public DimensionPriorityTabProvider()
        {
            TAG = "DimensioningPriority";
            DisplayName = "Dimensioning Priority and Notes";
            TabOutterImage = @"pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\Forms\Resources\Images\SM\TabSide\DimensionPrioritySide.png";
            TabInnerImage = @"pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\Forms\Resources\Images\SM\Tabs\DimensioningPriority.png";
        }

        /// <summary>
        /// Only the outer image changes here. For example, if the selected priority item is
        /// Openings, img becomes "DimensionPrioritySideOO" and the side image becomes
        /// DimensionPrioritySideOO.png. If no item is selected, or the item is Unknown or unlisted,
        /// the plain DimensionPrioritySide.png is used.
        /// </summary>
        public void RefreshTabImages(SmartAssembliesSettingsVM settings)
        {
            try
            {
                string img = "DimensionPrioritySide";
                // A failure while reading the priority list, such as a null settings chain, is
                // caught here. The outer image is then still set below, using the base name.
                try
                {
                    // Find returns the first selected item, so if several are selected, only the
                    // earliest in the list picks the image.
                    var item = settings.DimesnionPrioritys.Priority.Find(x => x.IsSelected);
                    if (item != null)
                    {
                        switch (item.Item)
                        {
                            case DimensionableItemType.Unknown:
                                break;
                            case DimensionableItemType.HostedElements:
                                img += "HE";
                                break;
                            case DimensionableItemType.Openings:
                                img += "OO";
                                break;
                            case DimensionableItemType.ClosedLoopHoles:
                                img += "HH";
                                break;
                            case DimensionableItemType.TotalDimenison:
                                img += "TD";
                                break;
                            case DimensionableItemType.CutOpeningByDepth:
                                img += "SC";
                                break;
                            case DimensionableItemType.CutOpeningNonStandart:
                                img += "NC";
                                break;
                            case DimensionableItemType.HostedMasses:
                                img += "WS";
                                break;
                            // HostedSteelElements shares the "HE" code with HostedElements, so
                            // both show the same side image.
                            case DimensionableItemType.HostedSteelElements:
                                img += "HE";
                                break;
                            case DimensionableItemType.CutHole:
                                img += "PC";
                                break;
                            case DimensionableItemType.Rebar:
                                img += "RB";
                                break;
                            default:
                                break;
                        }
                    }
                }
                catch { }

                // This is a pack URI into the assembly resources, unlike the relative paths used
                // for inner images elsewhere.
                TabOutterImage = @"pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\Forms\Resources\Images\SM\TabSide\" + img + ".png";

            }
            catch
            {
            }
        }
    }

    public class NotePositioningTabProvider : TreeViewTabProviderBase
    {
        public NotePositioningTabProvider()
        {
            TAG = "NotesPositioning";
            DisplayName = "Note Positioning";
            TabOutterImage = @"pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\Forms\Resources\Images\SM\TabSide\NotePositioningSide.png";
        }

        /// <summary>
        /// Suffix letters are appended in a fixed order: T, B, L, R, then C. For example, with
        /// underlines on, top and left set, and corners joined, the result is
        /// NotePositioningTLC.png. The four underline flags are ignored when PutNoteUnderlines is
        /// false.
        /// </summary>
        public void RefreshTabImages(SmartAssembliesSettingsVM settings)
        {
            try
            {
                string img = "NotePositioning";
                if (settings.DimesnionPrioritys.NotePositioningSettings.PutNoteUnderlines)
                {
                    if (settings.DimesnionPrioritys.NotePositioningSettings.NoteUnderlineTop) img += "T";
                    if (settings.DimesnionPrioritys.NotePositioningSettings.NoteUnderlineBottom) img += "B";
                    if (settings.DimesnionPrioritys.NotePositioningSettings.NoteUnderlineLeft) img += "L";
                    if (settings.DimesnionPrioritys.NotePositioningSettings.NoteUnderlineRight) img += "R";
                }
                if (settings.DimesnionPrioritys.NotePositioningSettings.JoinDimensionCorners) img += "C";
                img += ".png";
                // The constructor sets no inner image, so this assignment is the first one. If the
                // settings chain throws, TabInnerImage stays unset.
                TabInnerImage = @"..\Resources\Images\SM\Tabs\" + img;

            }
            catch
            {
            }
        }
    }

}
