using ValraDor.CommonControls.UI.TreeConfiguration.Classes;
using ValraDor.CommonControls.UI.TreeConfiguration.Classes.Interfaces;
using ValraDor.Revit.FramingExtensions4D.Forms.SmartAssemblies.DimensioningConfig;
using ValraDor.Revit.FramingExtensions4D.Forms.SmartAssemblies.Priority;
using ValraDor.Wpf.Extensions.ObservableCollections;
using Prism.Events;
using System.ComponentModel;

namespace ValraDor.Revit.FramingExtensions4D.Forms
{
   
    /// <summary>
    /// Builds the four section nodes and keeps every tab's preview images in step with the settings
    /// object passed in.
    /// </summary>
    public class SmartAssembliesTreeWindowVM : TreeWindowVM
    {

        public Autodesk.Revit.DB.Document ProjectDocument { get; set; }
        public SmartAssembliesSettingsVM SAS {get=> _sas;set=> _sas = value; } 
        private SmartAssembliesSettingsVM _sas = new SmartAssembliesSettingsVM();

        /// <summary>
        /// Each subscription below routes a settings change to SettingsChangeed, which refreshes
        /// every tab image. Hook new settings sections here too, or their previews will not follow
        /// changes.
        /// </summary>
        public SmartAssembliesTreeWindowVM(SmartAssembliesSettingsVM sas,IEventAggregator eventAggregator=null)
            : base(sas)
        {
            sas._eventAggregator = eventAggregator;
            _sas = sas;
            _sas.PropertyChanged += SettingsChangeed;
            // Any exception while hooking the priority list is swallowed. Construction then
            // continues, but changes in that list trigger no refresh.
            try { _sas.MainElementPriorities.Priorities.ItemPropertyChanged += SettingsChangeed; } catch { }
            _sas.VisibilityMainElement.PropertyChanged += _sas.VisibilityMainElement.SettingsChangeed;
            _sas.VisibilityMainElement.PropertyChanged += SettingsChangeed;
            _sas.MainElementSplitOnEquality.PropertyChanged += SettingsChangeed;
            // Only the items present now are hooked. Priorities added later do not trigger a
            // refresh.
            _sas.DimesnionPrioritys.Priority.ForEach(x => x.PropertyChanged += SettingsChangeed);
            _sas.DimesnionPrioritys.NotePositioningSettings.PropertyChanged += SettingsChangeed;

            // The nodes must exist before the first refresh, which runs at the end of InitTreeNodes.
            InitTreeNodes();
        }

        /// <summary>
        /// Tree order comes from the Add calls: geometry, smart dimensions, priority, then note
        /// positioning. The geometry node holds its six tabs in the order listed.
        /// </summary>
        private void InitTreeNodes()
        {
            var p1 = new CommonDimensioningInViewTabProvider();
            var p2 = new DimensioningRulesTabProvider();
            var p3 = new NonStandartCutsTabProvider();
            var p4 = new StandartCutsTabProvider();
            var p5 = new OpeningsTabProvider();
            var p6 = new MeSlitOnEqualityTabProvider();
            var p7 = new SmartDimensioningTabProvider();

            var n1 = "Main Element Geometry";
            var pl11 = new ObservableCollectionEx<ITreeViewTabProvider>() { p1, p2,p3,p4,p5,p6 };
            var tab11 = new TreeViewNodeProvider(n1, pl11,"MainElementGeometry");
            tab11.ImageResourceName = @"pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\Forms\Resources\Images\SM\Tree\MainGeometry.png";

            var n2 = "Smart Dimensions";
            var pl21 = new ObservableCollectionEx<ITreeViewTabProvider>() { p7 };
            var tab21 = new TreeViewNodeProvider(n2, pl21, "SmartDimensions");
            tab21.ImageResourceName = @"pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\Forms\Resources\Images\SM\Tree\SmartDimensions.png";

            TreeNodes.Add(tab11);
            TreeNodes.Add(tab21);

            var p31 = new DimensionPriorityTabProvider();
            var pl51 = new ObservableCollectionEx<ITreeViewTabProvider>() { p31 };
            var n3 = "Dimensioning Priority & Notes";
            var tab31 = new TreeViewNodeProvider(n3, pl51, "DimPriority");
            tab31.ImageResourceName = @"pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\Forms\Resources\Images\SM\Tree\DimensioningPriority.png";
            TreeNodes.Add(tab31);

            var p32 = new NotePositioningTabProvider();
            var pl52 = new ObservableCollectionEx<ITreeViewTabProvider>() { p32 };
            var n4 = "Note Positioning";
            var tab32 = new TreeViewNodeProvider(n4, pl52, "DimPriority");
            tab32.ImageResourceName = @"pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\Forms\Resources\Images\SM\Tree\NotePositioning.png";
            TreeNodes.Add(tab32);

            // This first refresh makes the previews match the loaded settings before any change
            // event. Null arguments are fine because the handler reads neither.
            SettingsChangeed(null,null);


        }



        /// <summary>
        /// Calls each tab's public RefreshTabImages by reflection, so providers share no interface.
        /// A tab without the method is skipped, and a failing tab does not stop the others.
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
