/*
 * View model for the smart-assemblies settings tree window. It stores the settings object and
 * subscribes one refresh handler to change events from that object and several nested settings
 * objects. It then builds four tree nodes with their tab providers and refreshes every tab image
 * once. On each later change, SettingsChangeed walks every node and tab and invokes the tab's
 * RefreshTabImages by name with the current settings, so the tab icons follow the settings. Nodes
 * must exist before the first refresh; with no nodes, the walk does nothing.
 */
using ValraDor.CommonControls.UI.TreeConfiguration.Classes;
using ValraDor.CommonControls.UI.TreeConfiguration.Classes.Interfaces;
using ValraDor.Revit.FramingExtensions4D.Forms.SmartAssemblies.DimensioningConfig;
using ValraDor.Revit.FramingExtensions4D.Forms.SmartAssemblies.Priority;
using ValraDor.Wpf.Extensions.ObservableCollections;
using Prism.Events;
using System.ComponentModel;

namespace ValraDor.Revit.FramingExtensions4D.Forms
{
   
    public class SmartAssembliesTreeWindowVM : TreeWindowVM
    {

        public Autodesk.Revit.DB.Document ProjectDocument { get; set; }
        /// <summary>
        /// SAS returns the instance passed to the constructor; the field initializer's default is
        /// replaced there. Assigning SAS later changes what the refresh passes to tabs but leaves
        /// the event subscriptions on the old object.
        /// </summary>
        public SmartAssembliesSettingsVM SAS {get=> _sas;set=> _sas = value; } 
        private SmartAssembliesSettingsVM _sas = new SmartAssembliesSettingsVM();

        public SmartAssembliesTreeWindowVM(SmartAssembliesSettingsVM sas,IEventAggregator eventAggregator=null)
            : base(sas)
        {
            // The aggregator is handed to the settings object and may be null.
            sas._eventAggregator = eventAggregator;
            _sas = sas;
            _sas.PropertyChanged += SettingsChangeed;
            // This subscription alone is guarded, so a missing priorities collection does not stop
            // construction.
            try { _sas.MainElementPriorities.Priorities.ItemPropertyChanged += SettingsChangeed; } catch { }
            // The settings object's own handler is subscribed before the refresh handler, so it
            // runs first on each change.
            _sas.VisibilityMainElement.PropertyChanged += _sas.VisibilityMainElement.SettingsChangeed;
            _sas.VisibilityMainElement.PropertyChanged += SettingsChangeed;
            _sas.MainElementSplitOnEquality.PropertyChanged += SettingsChangeed;
            // Only items in the list now are subscribed; items added later do not trigger a
            // refresh.
            _sas.DimesnionPrioritys.Priority.ForEach(x => x.PropertyChanged += SettingsChangeed);
            _sas.DimesnionPrioritys.NotePositioningSettings.PropertyChanged += SettingsChangeed;

            // The nodes must exist before the first refresh, which runs at the end of InitTreeNodes.
            InitTreeNodes();
        }

        private void InitTreeNodes()
        {
            var commonDimensioningTab = new CommonDimensioningInViewTabProvider();
            var dimensioningRulesTab = new DimensioningRulesTabProvider();
            var nonStandartCutsTab = new NonStandartCutsTabProvider();
            var standartCutsTab = new StandartCutsTabProvider();
            var openingsTab = new OpeningsTabProvider();
            var splitOnEqualityTab = new MeSlitOnEqualityTabProvider();
            var smartDimensioningTab = new SmartDimensioningTabProvider();

            // The geometry node holds six tabs in this order; the smart-dimensioning tab goes into
            // its own node below.
            var geometryTabs = new ObservableCollectionEx<ITreeViewTabProvider>() { commonDimensioningTab, dimensioningRulesTab,nonStandartCutsTab,standartCutsTab,openingsTab,splitOnEqualityTab };
            var geometryNode = new TreeViewNodeProvider("Main Element Geometry", geometryTabs,"MainElementGeometry");
            geometryNode.ImageResourceName = @"pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\Forms\Resources\Images\SM\Tree\MainGeometry.png";

            var smartDimensionsTabs = new ObservableCollectionEx<ITreeViewTabProvider>() { smartDimensioningTab };
            var smartDimensionsNode = new TreeViewNodeProvider("Smart Dimensions", smartDimensionsTabs, "SmartDimensions");
            smartDimensionsNode.ImageResourceName = @"pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\Forms\Resources\Images\SM\Tree\SmartDimensions.png";

            TreeNodes.Add(geometryNode);
            TreeNodes.Add(smartDimensionsNode);

            var dimensionPriorityTab = new DimensionPriorityTabProvider();
            var dimensionPriorityTabs = new ObservableCollectionEx<ITreeViewTabProvider>() { dimensionPriorityTab };
            var dimensionPriorityNode = new TreeViewNodeProvider("Dimensioning Priority & Notes", dimensionPriorityTabs, "DimPriority");
            dimensionPriorityNode.ImageResourceName = @"pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\Forms\Resources\Images\SM\Tree\DimensioningPriority.png";
            TreeNodes.Add(dimensionPriorityNode);

            var notePositioningTab = new NotePositioningTabProvider();
            var notePositioningTabs = new ObservableCollectionEx<ITreeViewTabProvider>() { notePositioningTab };
            // This node uses the same tag, "DimPriority", as the priority node above.
            var notePositioningNode = new TreeViewNodeProvider("Note Positioning", notePositioningTabs, "DimPriority");
            notePositioningNode.ImageResourceName = @"pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\Forms\Resources\Images\SM\Tree\NotePositioning.png";
            TreeNodes.Add(notePositioningNode);

            // This is the initial refresh. The handler ignores both arguments, so nulls are
            // accepted.
            SettingsChangeed(null,null);


        }



        /// <summary>
        /// Each tab's public RefreshTabImages is looked up by name, and the null-conditional skips
        /// tabs without one. The per-tab try keeps one failing tab, including an ambiguous overload
        /// lookup, from stopping the others. For example, a change to JoinOpeningsInOneLine reaches
        /// the Openings tab, which then switches its image to a "J" variant.
        /// </summary>
        public void SettingsChangeed(object sender, PropertyChangedEventArgs e)
        {
            try
            {
            foreach (var tree in TreeNodes)
            {
                foreach (var tab in tree.TabsProvider)
                {
                    try
                    {
                        tab.GetType().GetMethod("RefreshTabImages")?.Invoke(tab, new object[] { SAS });
                    }
                    catch { }
                }
            }
            }
            catch
            {
            }
            
        }

    }
}
