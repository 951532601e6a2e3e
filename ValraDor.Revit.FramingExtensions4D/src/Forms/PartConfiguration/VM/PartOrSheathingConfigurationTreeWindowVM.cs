/*
 * Builds the settings tree for a configuration window that serves either a panel configuration or
 * a sheathing configuration, depending on the runtime type of the object passed to the
 * constructor. The constructor stores that object, subscribes to its PropertyChanged if it offers
 * one, then calls InitTabs. InitTabs fills the inherited TreeNodes with nodes whose tabs are bound
 * to parts of that object, and hooks its VisibilityChanged event to show or hide nodes and tabs.
 * Image folders depend on the global host type and the steel-tool flag. SettingsChanged calls
 * RefreshTabImages on every tab through reflection, once after building and again on each property
 * change.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Xml.Serialization;

using ValraDor.CollectionExtensions;
using ValraDor.CommonControls.UI.TreeConfiguration.Classes;
using ValraDor.CommonControls.UI.TreeConfiguration.Classes.Interfaces;
using ValraDor.Repository.Configuration;
using ValraDor.Revit.FramingExtensions4D.Classes;
using ValraDor.Revit.FramingExtensions4D.Classes.DataClasses;
using ValraDor.Revit.FramingExtensions4D.Classes.Utils;
using ValraDor.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs;
using ValraDor.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Cnc;
using ValraDor.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.F;
using ValraDor.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.L;
using ValraDor.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Layout;
using ValraDor.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Shared;
using ValraDor.Utilities.ErrorLogUtils;
using ValraDor.Wpf.Extensions.ObservableCollections;

namespace ValraDor.Revit.FramingExtensions4D.Forms.PartConfiguration.VM
{
    /// <summary>
    /// Дерево используется и для конфигурации панели, и для конфигурации обшивки
    /// Для паннелей настраиваются внешний и внутренний слои (но если шаблон обшивки только один -- то настройка внешнего слоя панели)
    /// Для обшивки -- только один слой. Слой обшивки, тот же что и в  шаблоне обшивки
    /// </summary>
    public class PartOrSheathingConfigurationTreeWindowVM<T> : TreeWindowVM
        where T : class, IXmlConfiguration, IXmlConfigurationWithPersistance<T>, new()
    {
        /// <summary>
        /// The configuration defaults to null. With null, or with an object that is neither a
        /// PartConfigurationVM nor a SheathingConfigurationVM, no handler is attached and InitTabs
        /// adds no nodes, so the tree stays empty.
        /// </summary>
        public PartOrSheathingConfigurationTreeWindowVM(T effectiveConfigurationVm = null)
            : base( effectiveConfigurationVm )
        {
            // This must be assigned before InitTabs runs, because InitTabs and SettingsChanged
            // both branch on this property. The base constructor receives the same object, but
            // this class reads only the property.
            EffectiveConfigurationVm = effectiveConfigurationVm;

            // подписка на изменения, теперь исправляющие картинки в соотв. со снятием или добавлением верхней или нижней обшивки
            if( EffectiveConfigurationVm is INotifyPropertyChanged notifyPropertyChanged )
                notifyPropertyChanged.PropertyChanged += SettingsChanged;

            // This runs after the PropertyChanged subscription. Any property change raised while
            // the tabs are being built therefore already reaches SettingsChanged, which walks only
            // the nodes added so far.
            InitTabs();
        }

        /// <summary>
        /// Обшивка
        /// </summary>
        /// <returns></returns>
        public T EffectiveConfigurationVm { get; }

        /// <summary>
        /// Base URI of the tree node pictures for a panel configuration. For wall hosts it is a
        /// folder under NonSheathingParts, in a steel or a wood variant. For every other host it is
        /// the floor metal or floor wood folder, the same folders that
        /// TreeImagesBasePathSheathingConf returns for non-wall hosts. It is recomputed from global
        /// state on every read, so it follows GLOBAL_STATE as it stands when each node is built.
        /// </summary>
        private static string TreeImagesBasePathPartConf
        {
            get
            {
                // Only Wall is tested here. FloorFrame, RoofFrame and any other host value all
                // fall to the else branch, so a roof host gets the same folder as a floor host and
                // differs only by the file name prefix built in the init methods.
                if( GLOBAL_STATE.FRAME_HOST_TYPE == FrameHostType.Wall )
                    return
                        GLOBAL_STATE.IsSteelTool()
                        ? "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\NonSheathingParts\\ImagesM\\Tree\\"
                        : "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\NonSheathingParts\\Images\\Tree\\";
                else
                    return GLOBAL_STATE.IsSteelTool()
                        ? "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\NonSheathingParts\\ImagesFloorMetal\\Tree\\"
                        : "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\NonSheathingParts\\ImagesFloorWood\\Tree\\";
            }
        }

        /// <summary>
        /// Makes the same choice as TreeImagesBasePathPartConf, but wall hosts get the Images or
        /// ImagesM folders directly under PartConfiguration\Resources. Sheathing and panel trees
        /// therefore take pictures from different folders only for walls.
        /// </summary>
        private static string TreeImagesBasePathSheathingConf
        {
            get
            {
                // Для обшивки тоже используем эти ноды, но другие картинки
                if( GLOBAL_STATE.FRAME_HOST_TYPE == FrameHostType.Wall )
                    return
                        GLOBAL_STATE.IsSteelTool()
                        ? "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\ImagesM\\Tree\\"
                        : "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\Images\\Tree\\";
                else
                    return
                        GLOBAL_STATE.IsSteelTool()
                        ? "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\ImagesFloorMetal\\Tree\\"
                        : "pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\ImagesFloorWood\\Tree\\";
            }
        }

        /// <summary>
        /// Decides whether connection nodes may be shown and dispatches to the builder that matches
        /// the configuration type. It then calls SettingsChanged once, so each tab's images match
        /// the configuration before any property change arrives.
        /// </summary>
        private void InitTabs()
        {
            // This flag is passed to the builders and captured by their visibility handlers. When
            // it is false, the L, V and T connection nodes and the start-end connection tabs stay
            // hidden whatever the visibility settings say. Example: a FloorFrame host with
            // OPEN_ALL_TREE off gives false, so lConnectionNode.IsVisible becomes false &&
            // IsLConnectionVisible, which is always false.
            var isVisibleTreeOrTab = true;

            try
            {
                // The flag stays true only for wall hosts or when OPEN_ALL_TREE is set. For
                // example, a RoofFrame host with OPEN_ALL_TREE on keeps the connection nodes
                // eligible.
                if( GLOBAL_STATE.FRAME_HOST_TYPE != FrameHostType.Wall && !GLOBAL_SETTINGS.OPEN_ALL_TREE )
                    isVisibleTreeOrTab = false;

                // Pattern matching on the runtime type picks the builder. If the configuration
                // matches neither class, nothing is built and TreeNodes stays empty.
                if( EffectiveConfigurationVm is PartConfigurationVM partConfigurationVm )
                    InitTabsPartConfiguration( partConfigurationVm, isVisibleTreeOrTab );
                else if( EffectiveConfigurationVm is SheathingConfigurationVM sheathingConfigVm )
                    InitTabsSheathingConfiguration( sheathingConfigVm, isVisibleTreeOrTab );

                // Passing nulls is fine because SettingsChanged ignores both arguments. The call
                // must come after the builders, so that TreeNodes already holds the tabs whose
                // images it refreshes.
                SettingsChanged( null, null );
            }
            catch( Exception exc )
            {
                // Any exception from building is logged and swallowed, so construction still
                // completes. Nodes added before the failure stay in TreeNodes, and the final
                // SettingsChanged call is skipped.
                ErrorLogger.LogError( exc );
            }
        }

        /// <summary>
        /// Инициализация дерева свойств для КОНФИГУРАЦИИ ПАНЕЛИ -- нет вкладок с единственным обшивочным слоем
        /// </summary>
        private void InitTabsPartConfiguration( PartConfigurationVM partConfigurationVm, bool isVisibleTreeOrTab )
        {
            // Called once on the whole part configuration before any tab takes its parts as Data.
            // The sheathing builder instead initialises each settings object separately.
            partConfigurationVm.InitDisplayAttributes();

            // Panel tabs use the generic provider, configured by key, caption, image folder and
            // image base name. Their tab image folders are fixed under
            // NonSheathingParts\Images\Tabs and do not vary with host type or steel tool, unlike
            // the node pictures.
            var dimensionTab1 = new GenericMouseMoveChangeImageTabProviderBase(
                key: "SheathingDimensionsTree_Tab1",
                displayName: Ac.Mui.Localization.GetString( "globalCaptionPartDimensions" ),
                imagesBasePath: @"pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\Forms\PartConfiguration\Resources\NonSheathingParts\Images\Tabs\SheatingDimensions\",
                imagesBaseName: "SheathingDimensionsTree_Tab1" )
            { Data = partConfigurationVm.SheatingDimensionSettings };

            // File name prefix for wood node pictures: "floor " for FloorFrame, "roof " for
            // RoofFrame, and empty otherwise. Example: a FloorFrame host with the wood tool gives
            // the layout node ImagesFloorWood\Tree\ plus "floor paneling layout.png". A steel tool
            // ignores the prefix and uses fixed names such as SheathingLayoutTree.png.
            var prefixWhat = string.Empty;

            if( GLOBAL_STATE.FRAME_HOST_TYPE == FrameHostType.FloorFrame )
                prefixWhat = @"floor ";
            // These are two separate ifs rather than else-if, but the two host values exclude each
            // other, so at most one assignment applies.
            if( GLOBAL_STATE.FRAME_HOST_TYPE == FrameHostType.RoofFrame )
                prefixWhat = @"roof ";

            // Each node owns its own tab collection, and the order of the Add calls is the order
            // of the tabs inside that node.
            var tabs = new ObservableCollectionEx<ITreeViewTabProvider>();
            tabs.Add( dimensionTab1 );


            // Every node below follows the same pattern. It takes a caption key, its tab
            // collection, a tag, and a picture from TreeImagesBasePathPartConf plus a file name,
            // and its Data is set to the same settings object that its tabs edit.
            var sheathingDimensions =
                new TreeViewNodeProvider(
                    displayName: Ac.Mui.Localization.GetString( "globalCaptionPartDimensions" ),
                    tabsProvider: tabs,
                    tag: "SheatingDimensions" )
                {
                    ImageResourceName = TreeImagesBasePathPartConf
                        + (GLOBAL_STATE.IsSteelTool() ? @"SheathingDimensionsTree.png" : $@"{prefixWhat}paneling dimensions.png"),
                    Data = partConfigurationVm.SheatingDimensionSettings
                };

            // Nodes are appended in this order: dimensions, layout, division profile, mark,
            // opening, L connection, V connection, free end, T connection and CNC nailing. The
            // sheathing builder keeps the same order.
            TreeNodes.Add( sheathingDimensions );


            // The layout node combines the single-layer layout tab with the split settings tab.
            var layoutTabs = new ObservableCollectionEx<ITreeViewTabProvider>();

            var layoutTab1 =
                new GenericMouseMoveChangeImageTabProviderBase(
                    key: "SheathingLayoutTabSingleLayer",
                    displayName: FramingLocalizationUtils.GetString( @"globalCaptionPartLayout" ),
                    imagesBasePath: @"pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\Forms\PartConfiguration\Resources\NonSheathingParts\Images\Tabs\SheathingLayout\",
                    imagesBaseName: "Sheathing_LayoutTree_Tab1" )
                { Data = partConfigurationVm.SheatingLayoutSettings };

            // Unlike the generic tabs, the split tab is a dedicated provider type. Its Data is the
            // whole split settings object, not just its SplitS part.
            var splitTab = new SplitSettingsTabProvider();

            // Fills a missing SplitS with a new SplitSettings, so the split tab never receives
            // split settings whose inner object is null. An existing value is kept as it is.
            if( partConfigurationVm.SplitSettings.SplitS == null )
                partConfigurationVm.SplitSettings.SplitS = new SplitExtentions.SplitSettings();

            splitTab.Data = partConfigurationVm.SplitSettings;

            layoutTabs.Add( layoutTab1 );
            layoutTabs.Add( splitTab );

            // The node's Data is SheatingLayoutSettings, the object bound to the first layout tab,
            // not the split settings bound to the second tab.
            var layoutNode =
                new TreeViewNodeProvider(
                    displayName: Ac.Mui.Localization.GetString( "globalCaptionPartLayout" ),
                    tabsProvider: layoutTabs,
                    tag: "SheathingLayout" )
                {
                    ImageResourceName = TreeImagesBasePathPartConf
                   + (GLOBAL_STATE.IsSteelTool() ? @"SheathingLayoutTree.png" : $@"{prefixWhat}paneling layout.png"),
                    Data = partConfigurationVm.SheatingLayoutSettings
                };

            TreeNodes.Add( layoutNode );


            // The division profile tab reuses the layout image folder and image base name. It
            // binds the same SheatingLayoutSettings as the layout node, so edits made under either
            // node change one object.
            var layoutTabProfile1 =
                new GenericMouseMoveChangeImageTabProviderBase(
                    key: "DivisionProfileSingleLayerTab",
                    displayName: FramingLocalizationUtils.GetString( @"globalCaptionPartLayout" ),
                    imagesBasePath: @"pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\Forms\PartConfiguration\Resources\NonSheathingParts\Images\Tabs\SheathingLayout\",
                    imagesBaseName: "Sheathing_LayoutTree_Tab1" )
                { Data = partConfigurationVm.SheatingLayoutSettings };

            var tabsLayoutProfile = new ObservableCollectionEx<ITreeViewTabProvider>();
            tabsLayoutProfile.Add( layoutTabProfile1 );

            var profileLayoutNode =
                new TreeViewNodeProvider(
                    displayName: Ac.Mui.Localization.GetString( "globalCaptionDivisionProfile" ),
                    tabsProvider: tabsLayoutProfile,
                    tag: "DivisionProfile" )
                {
                    ImageResourceName =
                    TreeImagesBasePathPartConf
                    + (GLOBAL_STATE.IsSteelTool() ? @"SheathingLayoutTree.png" : $@"{prefixWhat}paneling division profile.png"),
                    Data = partConfigurationVm.SheatingLayoutSettings
                };

            TreeNodes.Add( profileLayoutNode );

            // The mark node has a single tab bound to SheatingMarkSettings, and the node's Data
            // points to the same object.
            var markTab1 =
                new GenericMouseMoveChangeImageTabProviderBase(
                    key: "SheatingMarkTabSingleLayer",
                    displayName: FramingLocalizationUtils.GetString( @"globalCaptionSheathingMark" ),
                    imagesBasePath: @"pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\Forms\PartConfiguration\Resources\NonSheathingParts\Images\Tabs\Mark\",
                    imagesBaseName: "Sheathing_MarkTree_Tab1" )
                { Data = partConfigurationVm.SheatingMarkSettings };

            var tabsMark = new ObservableCollectionEx<ITreeViewTabProvider>();
            tabsMark.Add( markTab1 );

            var markNode =
                new TreeViewNodeProvider(
                    displayName: Ac.Mui.Localization.GetString( "globalCaptionSheathingMark" ),
                    tabsProvider: tabsMark,
                    tag: "SheathingMark" )
                {
                    ImageResourceName = TreeImagesBasePathPartConf
                        + (GLOBAL_STATE.IsSteelTool() ? @"SheathingLayoutTree.png" : $@"{prefixWhat}paneling mark settings.png"),
                    Data = partConfigurationVm.SheatingMarkSettings
                };

            TreeNodes.Add( markNode );


            // The opening node likewise has one tab, bound to OpeningsSettings.
            var openingOffset1 =
                new GenericMouseMoveChangeImageTabProviderBase(
                    key: "AdditionalOpeningOffsetTabTabSingleLayer",
                    displayName: FramingLocalizationUtils.GetString( @"globalCaptionOpening" ),
                    imagesBasePath: @"pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\Forms\PartConfiguration\Resources\NonSheathingParts\Images\Tabs\Opening\",
                    imagesBaseName: "Sheathing_OpeningTree_Tab1" )
                { Data = partConfigurationVm.OpeningsSettings };

            var tabs2 = new ObservableCollectionEx<ITreeViewTabProvider>();
            tabs2.Add( openingOffset1 );

            var additionalOpeningOffsets =
                new TreeViewNodeProvider(
                    displayName: Ac.Mui.Localization.GetString( "globalCaptionOpening" ),
                    tabsProvider: tabs2,
                    tag: "Opening" )
                {
                    ImageResourceName = TreeImagesBasePathPartConf
                    + (GLOBAL_STATE.IsSteelTool() ? @"OpeningTree.png" : $@"{prefixWhat}paneling opening.png"),
                    Data = partConfigurationVm.OpeningsSettings
                };

            TreeNodes.Add( additionalOpeningOffsets );

            // Both corner tabs of the L node use the same provider key. They differ in caption,
            // image folder and image base name, and each binds one corner object of
            // LConnectionSettings.
            var lOuterCornerTab =
                new GenericMouseMoveChangeImageTabProviderBase(
                    key: "PartConnectionSettingsTabSingleLayer",
                    displayName: Ac.Mui.Localization.GetString( "globalCaptionOuterCorner" ),
                    imagesBasePath: @"pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\Forms\PartConfiguration\Resources\NonSheathingParts\Images\Tabs\L\Outer-Corner-Inner-Sheating\",
                    imagesBaseName: "LConnectionTree_Tab1" )
                { Data = partConfigurationVm.LConnectionSettings.OuterCorner };

            var lInnerCornerTab =
                new GenericMouseMoveChangeImageTabProviderBase(
                    key: "PartConnectionSettingsTabSingleLayer",
                    displayName: Ac.Mui.Localization.GetString( "globalCaptionInnerInnerCorner" ),
                    imagesBasePath: @"pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\Forms\PartConfiguration\Resources\NonSheathingParts\Images\Tabs\L\Inner-Corner-Inner-Sheating\",
                    imagesBaseName: "LConnectionTree_Tab2" )
                { Data = partConfigurationVm.LConnectionSettings.InnerCorner };

            // The inner corner tab is added before the outer corner tab, even though the outer one
            // was created first. The V node uses the same order.
            var tabs1L = new ObservableCollectionEx<ITreeViewTabProvider>();
            tabs1L.Add( lInnerCornerTab );
            tabs1L.Add( lOuterCornerTab );

            // The node starts visible only if isVisibleTreeOrTab allows it. Later visibility
            // changes recompute its visibility with the same flag ANDed in.
            var lConnectionNode =
                new TreeViewNodeProvider(
                    displayName: Ac.Mui.Localization.GetString( "globalCaptionLConnection" ),
                    tabsProvider: tabs1L,
                    tag: "LOutterCornerInner" )
                {
                    ImageResourceName = TreeImagesBasePathPartConf
                    + (GLOBAL_STATE.IsSteelTool() ? @"LConnectionTree.png" : $@"{prefixWhat}paneling L connection.png"),
                    Data = partConfigurationVm.LConnectionSettings,
                    IsVisible = isVisibleTreeOrTab
                };

            TreeNodes.Add( lConnectionNode );

            // The V node mirrors the L node. Its tabs are bound to the corner objects of
            // VConnectionSettings, and its image folders sit under Tabs\V.
            var vOuterCornerTab =
                new GenericMouseMoveChangeImageTabProviderBase(
                    key: "PartConnectionSettingsTabSingleLayer",
                    displayName: Ac.Mui.Localization.GetString( "globalCaptionOuterCorner" ),
                    imagesBasePath: @"pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\Forms\PartConfiguration\Resources\NonSheathingParts\Images\Tabs\V\Outer-Corner-Inner-Sheating\",
                    imagesBaseName: "LConnectionTree_Tab1" )
                { Data = partConfigurationVm.VConnectionSettings.OuterCorner };

            var vInnerCornerTab =
                new GenericMouseMoveChangeImageTabProviderBase(
                    key: "PartConnectionSettingsTabSingleLayer",
                    displayName: Ac.Mui.Localization.GetString( "globalCaptionInnerInnerCorner" ),
                    imagesBasePath: @"pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\Forms\PartConfiguration\Resources\NonSheathingParts\Images\Tabs\V\Inner-Corner-Inner-Sheating\",
                    imagesBaseName: "LConnectionTree_Tab2" )
                { Data = partConfigurationVm.VConnectionSettings.InnerCorner };

            var vtabs1L = new ObservableCollectionEx<ITreeViewTabProvider>();
            vtabs1L.Add( vInnerCornerTab );
            vtabs1L.Add( vOuterCornerTab );

            var vConnectionNode =
                new TreeViewNodeProvider(
                    displayName: Ac.Mui.Localization.GetString( "globalCaptionVConnectionTree" ),
                    tabsProvider: vtabs1L,
                    tag: "LOutterCornerInner" )
                {
                    ImageResourceName = TreeImagesBasePathPartConf
                    + (GLOBAL_STATE.IsSteelTool() ? @"VConnectionTree.png" : $@"{prefixWhat}paneling V connection.png"),
                    Data = partConfigurationVm.VConnectionSettings,
                    IsVisible = isVisibleTreeOrTab
                };

            TreeNodes.Add( vConnectionNode );

            // Among the free end tabs, only the start-end tab is created with the
            // isVisibleTreeOrTab gate. The two totally free tabs stay visible until a visibility
            // change says otherwise.
            var freeStartEndInnerTab =
                new GenericMouseMoveChangeImageTabProviderBase(
                    key: "PartConnectionSettingsTabSingleLayer",
                    displayName: Ac.Mui.Localization.GetString( "globalCaptionStartEndConnection" ),
                    imagesBasePath: @"pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\Forms\PartConfiguration\Resources\NonSheathingParts\Images\Tabs\EndConnection\Start-End-Connection-Inner\",
                    imagesBaseName: "EndConnectionTree_Tab1" )
                {
                    Data = partConfigurationVm.FreeEndConnectionSettings.StartEndConnectionSheatingSettings,
                    IsVisible = isVisibleTreeOrTab
                };

            var totallyFreeStartTab =
                new GenericMouseMoveChangeImageTabProviderBase(
                    key: "PartConnectionSingleSettingsTabSingleLayer",
                    displayName: Classes.Utils.FramingLocalizationUtils.GetString( @"globalCaptionFreeEndStart" ),
                    imagesBasePath: @"pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\Forms\PartConfiguration\Resources\NonSheathingParts\Images\Tabs\EndConnection\Free-End-Outer-Inner\",
                    imagesBaseName: "EndConnectionTree_Tab3" )
                { Data = partConfigurationVm.FreeEndConnectionSettings.FreeEndConnectionSheatingSettings };

            var totallyFreeEndTab =
                new GenericMouseMoveChangeImageTabProviderBase(
                    key: "PartConnectionSingleSettingsTabSingleLayer",
                    displayName: Ac.Mui.Localization.GetString( "globalCaptionFreeEndEnd" ),
                    imagesBasePath: @"pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\Forms\PartConfiguration\Resources\NonSheathingParts\Images\Tabs\EndConnection\Free-End-End-Outer-Inner\",
                    imagesBaseName: "EndConnectionTree_Tab4" )
                { Data = partConfigurationVm.FreeEndConnectionSettings.FreeEndEndConnectionSheatingSettings };

            // Tab order is start-end, totally free start, totally free end. Each binds its own
            // part of FreeEndConnectionSettings.
            var tabs1F = new ObservableCollectionEx<ITreeViewTabProvider>();
            tabs1F.Add( freeStartEndInnerTab );
            tabs1F.Add( totallyFreeStartTab );
            tabs1F.Add( totallyFreeEndTab );

            // The free end node itself is not gated by isVisibleTreeOrTab, so it can show on floor
            // and roof hosts even when the L, V and T nodes cannot.
            var freeConnectionNode =
                new TreeViewNodeProvider(
                    displayName: Ac.Mui.Localization.GetString( "globalCaptionFreeEndConnection" ),
                    tabsProvider: tabs1F,
                    tag: "FConnection" )
                {
                    ImageResourceName = TreeImagesBasePathPartConf
                    + (GLOBAL_STATE.IsSteelTool() ? @"EndConnectionTree.png" : $@"{prefixWhat}paneling end connection.png"),
                    Data = partConfigurationVm.FreeEndConnectionSettings,
                };

            TreeNodes.Add( freeConnectionNode );
            var tabProviderT1 =
                new GenericMouseMoveChangeImageTabProviderBase(
                    key: "PartConnectionSettingsTabSingleLayer",
                    displayName: Ac.Mui.Localization.GetString( "globalCaptionTConnection" ),
                    imagesBasePath: @"pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\Forms\PartConfiguration\Resources\NonSheathingParts\Images\Tabs\T\",
                    imagesBaseName: "TConnectionTree_Tab1" )
                { Data = partConfigurationVm.TConnectionSettings };

            var tabsT1 = new ObservableCollectionEx<ITreeViewTabProvider>();
            tabsT1.Add( tabProviderT1 );

            // The T node has a single tab bound to TConnectionSettings. It is gated by the host
            // flag like the L and V nodes.
            var tConnectionNode =
                new TreeViewNodeProvider(
                    displayName: Ac.Mui.Localization.GetString( "globalCaptionTConnection" ),
                    tabsProvider: tabsT1,
                    tag: "TConnection" )
                {
                    ImageResourceName = TreeImagesBasePathPartConf + (GLOBAL_STATE.IsSteelTool() ? @"TConnectionTree.png" : $@"{prefixWhat}paneling T connection.png"),
                    Data = partConfigurationVm.TConnectionSettings,
                    IsVisible = isVisibleTreeOrTab
                };

            TreeNodes.Add( tConnectionNode );

            // The CNC nailing tab is a dedicated provider. Its caption and its Data (the CNC
            // nailing settings) are set by the object initializer.
            var cncNailingTabProvider = new CncNailingTab { DisplayName = Ac.Mui.Localization.GetString( @"globalCaptionPartCncNailing" ), Data = partConfigurationVm.CncNailingSettings };
            var tabCnc = new ObservableCollectionEx<ITreeViewTabProvider> { cncNailingTabProvider };
            // This node is visible only when OPEN_ALL_TREE is set. The visibility handler below
            // never touches it, so its visibility stays as set here.
            var cncNailingTree = new TreeViewNodeProvider(
                displayName: Ac.Mui.Localization.GetString( "globalCaptionPartCncNailing" ),
                tabsProvider: tabCnc,
                tag: "SheathingCncNailing" )
            {
                ImageResourceName = TreeImagesBasePathPartConf + (GLOBAL_STATE.IsSteelTool() ? @"SheathingLayoutTree.png" : $@"{prefixWhat}paneling layout.png"),
                Data = partConfigurationVm.SheatingLayoutSettings,
                IsVisible = GLOBAL_SETTINGS.OPEN_ALL_TREE
            };

            TreeNodes.Add( cncNailingTree );

            // Runs once on each node, after the last node has been added.
            TreeNodes.ForEachExt( x => x.SetVerticalListViewItems() );

            // настройка видимости узлов-табов слоя и, если вкл.  - внешнего слоя конфигурации панели
            partConfigurationVm.VisibilityChanged +=
                ( sender, args ) =>
                {
                    // The handler captures the local nodes and tabs, so every VisibilityChanged
                    // event re-evaluates all of them from the fresh settings. Nothing here runs at
                    // build time, so the values set during construction hold until the first
                    // event.
                    var settings = args.VisibilitySettings;

                    // The dimensions, layout, division profile, mark and opening nodes follow
                    // their settings flags directly, with no isVisibleTreeOrTab gate.
                    sheathingDimensions.IsVisible = settings.IsSheathingDimensionsVisible;

                    layoutNode.IsVisible = settings.IsSheathingLayoutVisible;

                    profileLayoutNode.IsVisible = settings.IsDivisionProfileVisible;

                    markNode.IsVisible = settings.IsMarkSettingsVisible;

                    additionalOpeningOffsets.IsVisible = settings.IsOpeningVisible;

                    // The node's visibility is gated by the host flag, but the corner tabs follow
                    // only their own flags. For example, with isVisibleTreeOrTab false and both
                    // corner flags true, the tabs are marked visible inside a node that stays
                    // hidden.
                    lConnectionNode.IsVisible = isVisibleTreeOrTab && settings.IsLConnectionVisible;
                    lOuterCornerTab.IsVisible = settings.IsLConnectionOuterCornerVisible;
                    lInnerCornerTab.IsVisible = settings.IsLConnectionInnerCornerVisible;

                    vConnectionNode.IsVisible = isVisibleTreeOrTab && settings.IsVConnectionVisible;
                    vOuterCornerTab.IsVisible = settings.IsVConnectionOuterCornerVisible;
                    vInnerCornerTab.IsVisible = settings.IsVConnectionInnerCornerVisible;

                    // The T node follows the same gated rule as the L and V nodes.
                    tConnectionNode.IsVisible = isVisibleTreeOrTab && settings.IsTConnectionVisible;

                    // The free end node follows only its own flag. Its start-end tab is also gated
                    // by the host flag, while the totally free start and end tabs are not.
                    freeConnectionNode.IsVisible = settings.IsEndConnectionVisible;
                    freeStartEndInnerTab.IsVisible = isVisibleTreeOrTab && settings.IsStartEndConnectionVisible;
                    totallyFreeStartTab.IsVisible = settings.IsFreeStartConnectionVisible;
                    totallyFreeEndTab.IsVisible = settings.IsFreeEndConnectionVisible;
                };
        }


        /// <summary>
        /// Инициализация дерева свойств для КОНФИГУРАЦИИ ОБШИВКИ -- есть вкладки обоих слоем клое
        /// </summary>
        private void InitTabsSheathingConfiguration( SheathingConfigurationVM sheathingConfigVm, bool isVisibleTreeOrTab )
        {
            // Each settings object is initialised separately, before any tab binds it. The
            // dimensions and L connection settings pass false, the V connection settings pass
            // isLConnection: true, and the rest use their defaults.
            sheathingConfigVm.SheatingDimensionSettings.InitDisplayAttributes( false );
            sheathingConfigVm.LConnectionSettings.InitDisplayAttributes( false );
            sheathingConfigVm.VConnectionSettings.InitDisplayAttributes( isLConnection: true );
            sheathingConfigVm.TConnectionSettings.InitDisplayAttributes();
            sheathingConfigVm.FreeEndConnectionSettings.InitDisplayAttributes();
            sheathingConfigVm.SheatingLayoutSettings.InitDisplayAttributes();
            sheathingConfigVm.SheatingMarkSettings.InitDisplayAttributes();
            sheathingConfigVm.AdditionalOpeningOffsets.InitDisplayAttributes();

            // Same prefix rule as in the panel builder, but here it prefixes the "sheathing ..."
            // picture names. For example, a RoofFrame host with the wood tool gets "roof sheathing
            // layout.png".
            var prefixWhat = string.Empty;

            if( GLOBAL_STATE.FRAME_HOST_TYPE == FrameHostType.FloorFrame )
                prefixWhat = @"floor ";
            if( GLOBAL_STATE.FRAME_HOST_TYPE == FrameHostType.RoofFrame )
                prefixWhat = @"roof ";

            var tabsDimensions = new ObservableCollectionEx<ITreeViewTabProvider>();

            // The sheathing builder mostly uses dedicated tab provider classes, one per layer,
            // with Data set after construction. Only the V connection tabs use the generic
            // provider.
            var sheathingTabProvider = new SheatingDimensionsTabProvider();
            sheathingTabProvider.Data = sheathingConfigVm.SheatingDimensionSettings;

            tabsDimensions.Add( sheathingTabProvider );

            // Pictures come from TreeImagesBasePathSheathingConf, which differs from the panel
            // folders only for wall hosts.
            var sheathingDimensions =
                    new TreeViewNodeProvider(
                        displayName: Ac.Mui.Localization.GetString( "globalCaptionSheatingDimensions" ),
                        tabsProvider: tabsDimensions,
                        tag: "SheatingDimensions" )
                    {
                        ImageResourceName = TreeImagesBasePathSheathingConf
                        + (GLOBAL_STATE.IsSteelTool() ? @"SheathingDimensionsTree.png" : $@"{prefixWhat}sheathing dimensions.png"),
                        Data = sheathingConfigVm.SheatingDimensionSettings
                    };

            TreeNodes.Add( sheathingDimensions );

            // Layout and division profile tabs share data. The inner tabs of both nodes bind
            // InnerSheathing, and the outer tabs bind OuterSheathing, of the same
            // SheatingLayoutSettings.
            var layoutInnerTabProvider = new SheatingLayoutInnerTabProvider();
            layoutInnerTabProvider.Data = sheathingConfigVm.SheatingLayoutSettings.InnerSheathing;

            var layoutOuterTabProvider = new SheatingLayoutOuterTabProvider();
            layoutOuterTabProvider.Data = sheathingConfigVm.SheatingLayoutSettings.OuterSheathing;

            var divisionProfileInnerTabProvider = new DivisionProfileInnerTabProvider();
            divisionProfileInnerTabProvider.Data = sheathingConfigVm.SheatingLayoutSettings.InnerSheathing;

            var divisionProfileOuterTabProvider = new DivisionProfileOuterTabProvider();
            divisionProfileOuterTabProvider.Data = sheathingConfigVm.SheatingLayoutSettings.OuterSheathing;

            // The layout node gets the inner layout tab first, then the outer one. The division
            // profile tabs go to their own node below.
            var tabsLayout = new ObservableCollectionEx<ITreeViewTabProvider>();
            tabsLayout.Add( layoutInnerTabProvider );
            tabsLayout.Add( layoutOuterTabProvider );

            // As in the panel tree, the layout and division profile nodes both carry
            // SheatingLayoutSettings as their Data.
            var layoutNode =
                new TreeViewNodeProvider(
                    displayName: Ac.Mui.Localization.GetString( "globalCaptionSheathingLayout" ),
                    tabsProvider: tabsLayout,
                    tag: "SheathingLayout" )
                {
                    ImageResourceName = TreeImagesBasePathSheathingConf
                    + (GLOBAL_STATE.IsSteelTool() ? @"SheathingLayoutTree.png" : $@"{prefixWhat}sheathing layout.png"),
                    Data = sheathingConfigVm.SheatingLayoutSettings
                };

            TreeNodes.Add( layoutNode );


            var tabsDivisionProfiles = new ObservableCollectionEx<ITreeViewTabProvider>();
            tabsDivisionProfiles.Add( divisionProfileInnerTabProvider );
            tabsDivisionProfiles.Add( divisionProfileOuterTabProvider );

            var divisionProfileNode =
                new TreeViewNodeProvider(
                    displayName: Ac.Mui.Localization.GetString( "globalCaptionDivisionProfile" ),
                    tabsProvider: tabsDivisionProfiles,
                    tag: "DivisionProfile" )
                {
                    ImageResourceName = TreeImagesBasePathSheathingConf
                    + (GLOBAL_STATE.IsSteelTool() ? @"SheathingLayoutTree.png" : $@"{prefixWhat}sheathing division profile.png"),
                    Data = sheathingConfigVm.SheatingLayoutSettings
                };

            TreeNodes.Add( divisionProfileNode );

            // The mark and opening nodes follow the same inner/outer split. Each tab is bound to
            // the InnerSheathing or OuterSheathing part of its settings.
            var markInnerTab = new SheatingMarkInnerTabProvider();
            markInnerTab.Data = sheathingConfigVm.SheatingMarkSettings.InnerSheathing;

            var markOuterTab = new SheatingMarkOuterTabProvider();
            markOuterTab.Data = sheathingConfigVm.SheatingMarkSettings.OuterSheathing;

            var tabsMark = new ObservableCollectionEx<ITreeViewTabProvider>();
            tabsMark.Add( markInnerTab );
            tabsMark.Add( markOuterTab );

            var markNode =
                new TreeViewNodeProvider(
                    displayName: Ac.Mui.Localization.GetString( "globalCaptionSheathingMark" ),
                    tabsProvider: tabsMark,
                    tag: "SheathingMark" )
                {
                    ImageResourceName = TreeImagesBasePathSheathingConf
                    + (GLOBAL_STATE.IsSteelTool() ? @"SheathingLayoutTree.png" : $@"{prefixWhat}sheathing mark settings.png"),
                    Data = sheathingConfigVm.SheatingMarkSettings
                };

            TreeNodes.Add( markNode );


            var offsetInner = new AdditionalOpeningOffsetInnerTabProvider();
            offsetInner.Data = sheathingConfigVm.AdditionalOpeningOffsets.InnerSheathing;

            var offsetOuter = new AdditionalOpeningOffsetOutterTabProvider();
            offsetOuter.Data = sheathingConfigVm.AdditionalOpeningOffsets.OuterSheathing;

            var tabs = new ObservableCollectionEx<ITreeViewTabProvider>();
            tabs.Add( offsetInner );
            tabs.Add( offsetOuter );

            var additionalOpeningOffsets =
                new TreeViewNodeProvider(
                    displayName: Ac.Mui.Localization.GetString( "globalCaptionOpening" ),
                    tabsProvider: tabs,
                    tag: "Opening" )
                {
                    ImageResourceName = TreeImagesBasePathSheathingConf
                   + (GLOBAL_STATE.IsSteelTool() ? @"OpeningTree.png" : $@"{prefixWhat}sheathing opening.png"),
                    Data = sheathingConfigVm.AdditionalOpeningOffsets
                };

            TreeNodes.Add( additionalOpeningOffsets );

            // Four L tabs cover each pairing of corner (outer, inner) with layer (inner, outer),
            // and each is bound to its own settings object in LConnectionSettings.
            var lOuterCornerInnerTab = new LOutterCornerInnerTabProvider();
            lOuterCornerInnerTab.Data = sheathingConfigVm.LConnectionSettings.OuterCornerInnerSheatingSettings;

            var lOuterCornerOuterTab = new LOuterCornerOuterTabProvider();
            lOuterCornerOuterTab.Data = sheathingConfigVm.LConnectionSettings.OuterCornerOuterSheatingSettings;

            var lInnerCornerOuterTab = new LInnerCornerOuterTabProvider();
            lInnerCornerOuterTab.Data = sheathingConfigVm.LConnectionSettings.InnerCornerOuterSheatingSettings;

            var lInnerCornerInnerTab = new LInnerCornerInnerTabProvider();
            lInnerCornerInnerTab.Data = sheathingConfigVm.LConnectionSettings.InnerCornerInnerSheatingSettings;

            // The T connection tab is created here but is added to the T node only further down,
            // after the free end node.
            var connectionTabT = new ConnectionTabProvider();
            connectionTabT.Data = sheathingConfigVm.TConnectionSettings.Settings;

            // The inner-layer tabs are added first (outer corner, then inner corner), followed by
            // the outer-layer tabs in the same corner order. The V node below uses the same order.
            var tabs1L = new ObservableCollectionEx<ITreeViewTabProvider>();
            tabs1L.Add( lOuterCornerInnerTab );
            tabs1L.Add( lInnerCornerInnerTab );
            tabs1L.Add( lOuterCornerOuterTab );
            tabs1L.Add( lInnerCornerOuterTab );

            var lConnectionNode =
                new TreeViewNodeProvider(
                    displayName: Ac.Mui.Localization.GetString( "globalCaptionLConnection" ),
                    tabsProvider: tabs1L,
                    tag: "LOutterCornerInner" )
                {
                    ImageResourceName = TreeImagesBasePathSheathingConf
                    + (GLOBAL_STATE.IsSteelTool() ? @"LConnectionTree.png" : $@"{prefixWhat}sheathing L connection.png"),
                    Data = sheathingConfigVm.LConnectionSettings,
                    IsVisible = isVisibleTreeOrTab
                };

            TreeNodes.Add( lConnectionNode );

            // The V tabs use the generic provider, with image folders under Images\Tabs\V. There
            // is one tab per corner and layer pair, and their image base names run from Tab1 to
            // Tab4.
            var vOuterCornerInnerTab =
                new GenericMouseMoveChangeImageTabProviderBase(
                    key: "PartConnectionSettingsTab",
                    displayName: Ac.Mui.Localization.GetString( "globalCaptionOuterInnerSheating" ),
                    imagesBasePath: @"pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\Forms\PartConfiguration\Resources\Images\Tabs\V\Outer-Corner-Inner-Sheating\",
                    imagesBaseName: "LConnectionTree_Tab1" )
                { Data = sheathingConfigVm.VConnectionSettings.OuterCornerInnerSheatingSettings };

            var vOuterCornerOuterTab =
                new GenericMouseMoveChangeImageTabProviderBase(
                    key: "PartConnectionSettingsTab",
                    displayName: Ac.Mui.Localization.GetString( "globalCaptionOuterOutterSheating" ),
                    imagesBasePath: @"pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\Forms\PartConfiguration\Resources\Images\Tabs\V\Outer-Corner-Outer-Sheating\",
                    imagesBaseName: "LConnectionTree_Tab3" )
                { Data = sheathingConfigVm.VConnectionSettings.OuterCornerOuterSheatingSettings };

            var vInnerConerOuterTab =
                new GenericMouseMoveChangeImageTabProviderBase(
                    key: "PartConnectionSettingsTab",
                    displayName: Ac.Mui.Localization.GetString( "globalCaptionInnerOuterSheating" ),
                    imagesBasePath: @"pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\Forms\PartConfiguration\Resources\Images\Tabs\V\Inner-Corner-Outer-Sheating\",
                    imagesBaseName: "LConnectionTree_Tab4" )
                { Data = sheathingConfigVm.VConnectionSettings.InnerCornerOuterSheatingSettings };

            var vInnerCornerInnerTab =
                new GenericMouseMoveChangeImageTabProviderBase(
                    key: "PartConnectionSettingsTab",
                    displayName: Ac.Mui.Localization.GetString( "globalCaptionInnerInnerSheating" ),
                    imagesBasePath: @"pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\Forms\PartConfiguration\Resources\Images\Tabs\V\Inner-Corner-Inner-Sheating\",
                    imagesBaseName: "LConnectionTree_Tab2" )
                { Data = sheathingConfigVm.VConnectionSettings.InnerCornerInnerSheatingSettings };

            var vtabs1L = new ObservableCollectionEx<ITreeViewTabProvider>();
            vtabs1L.Add( vOuterCornerInnerTab );
            vtabs1L.Add( vInnerCornerInnerTab );
            vtabs1L.Add( vOuterCornerOuterTab );
            vtabs1L.Add( vInnerConerOuterTab );

            // As with the L node, this node starts visible only when isVisibleTreeOrTab allows it.
            var vConnectionNode =
                new TreeViewNodeProvider(
                    displayName: Ac.Mui.Localization.GetString( "globalCaptionVConnectionTree" ),
                    tabsProvider: vtabs1L,
                    tag: "LOutterCornerInner" )
                {
                    ImageResourceName = TreeImagesBasePathSheathingConf
                    + (GLOBAL_STATE.IsSteelTool() ? @"VConnectionTree.png" : $@"{prefixWhat}sheathing V connection.png"),
                    Data = sheathingConfigVm.VConnectionSettings,
                    IsVisible = isVisibleTreeOrTab
                };

            TreeNodes.Add( vConnectionNode );

            // Both start-end tabs start out gated by the host flag. The visibility handler keeps
            // that gate and adds the matching layer flag.
            var freeStartEndInnerTab = new FreeStartEndInner();
            freeStartEndInnerTab.Data = sheathingConfigVm.FreeEndConnectionSettings.StartEndConnectionInnerSheatingSettings;
            freeStartEndInnerTab.IsVisible = isVisibleTreeOrTab;

            var freeStartEndOuterTab = new FreeStartEndOuter();
            freeStartEndOuterTab.Data = sheathingConfigVm.FreeEndConnectionSettings.StartEndConnectionOuterSheatingSettings;
            freeStartEndOuterTab.IsVisible = isVisibleTreeOrTab;

            var totallyFreeStartTabProvider = new FreeEndStartTabProvider();
            totallyFreeStartTabProvider.Data = sheathingConfigVm.FreeEndConnectionSettings.FreeEndConnectionSheatingSettings;

            var totallyFreeEndTabProvider = new FreeEndEndTabProvider();
            totallyFreeEndTabProvider.Data = sheathingConfigVm.FreeEndConnectionSettings.FreeEndEndConnectionSheatingSettings;

            // Tab order is start-end inner, start-end outer, totally free start, totally free end.
            var tabs1F = new ObservableCollectionEx<ITreeViewTabProvider>();
            tabs1F.Add( freeStartEndInnerTab );
            tabs1F.Add( freeStartEndOuterTab );
            tabs1F.Add( totallyFreeStartTabProvider );
            tabs1F.Add( totallyFreeEndTabProvider );

            // As in the panel builder, the free end node is not gated by the host flag.
            var freeConnectionNode =
                new TreeViewNodeProvider(
                    displayName: Ac.Mui.Localization.GetString( "globalCaptionFreeEndConnection" ),
                    tabsProvider: tabs1F,
                    tag: "FConnection" )
                {
                    ImageResourceName = TreeImagesBasePathSheathingConf + (GLOBAL_STATE.IsSteelTool() ? @"EndConnectionTree.png" : $@"{prefixWhat}sheathing end connection.png"),
                    Data = sheathingConfigVm.FreeEndConnectionSettings,
                };

            TreeNodes.Add( freeConnectionNode );

            var tabsT1 = new ObservableCollectionEx<ITreeViewTabProvider>();
            tabsT1.Add( connectionTabT );

            // The T node's only tab edits TConnectionSettings.Settings, while the node's Data is
            // the whole TConnectionSettings. The node is gated by the host flag like the L and V
            // nodes.
            var tConnectionNode =
                new TreeViewNodeProvider(
                    displayName: Ac.Mui.Localization.GetString( "globalCaptionTConnection" ),
                    tabsProvider: tabsT1,
                    tag: "TConnection" )
                {
                    ImageResourceName = TreeImagesBasePathSheathingConf + (GLOBAL_STATE.IsSteelTool() ? @"TConnectionTree.png" : $@"{prefixWhat}sheathing T connection.png"),
                    Data = sheathingConfigVm.TConnectionSettings,
                    IsVisible = isVisibleTreeOrTab
                };

            TreeNodes.Add( tConnectionNode );

            // Here only the tab's Data is set. The caption is given to the node rather than to the
            // tab.
            var cncNailingTabProvider = new CncNailingTab();
            cncNailingTabProvider.Data = sheathingConfigVm.CncNailingSettings;

            var tabCnc = new ObservableCollectionEx<ITreeViewTabProvider> { cncNailingTabProvider };
            // This node is visible only when OPEN_ALL_TREE is set, and the visibility handler does
            // not touch it.
            var cncNailingTree = new TreeViewNodeProvider(
                displayName: Ac.Mui.Localization.GetString( "globalCaptionSheathingCncNailing" ),
                tabsProvider: tabCnc,
                tag: "SheathingCncNailing" )
            {
                ImageResourceName = TreeImagesBasePathSheathingConf + (GLOBAL_STATE.IsSteelTool() ? @"SheathingLayoutTree.png" : $@"{prefixWhat}sheathing layout.png"),
                Data = sheathingConfigVm.SheatingLayoutSettings,
                IsVisible = GLOBAL_SETTINGS.OPEN_ALL_TREE
            };

            TreeNodes.Add( cncNailingTree );

            // As in the panel builder, this runs once on each node, after the last node has been
            // added.
            TreeNodes.ForEachExt( x => x.SetVerticalListViewItems() );

            // настройка видимости узлов-табов слоя и, если вкл.  - внешнего слоя конфигурации панели
            sheathingConfigVm.VisibilityChanged +=
                ( sender, args ) =>
                {
                    // The handler recomputes every captured node and tab on each event, as in the
                    // panel builder. The difference is that each layer tab also needs its layer
                    // flag.
                    var settings = args.VisibilitySettings;

                    // The dimensions tab and its node share one flag, so they are shown or hidden
                    // together.
                    sheathingTabProvider.IsVisible = settings.IsSheathingDimensionsVisible;

                    sheathingDimensions.IsVisible = settings.IsSheathingDimensionsVisible;

                    layoutNode.IsVisible = settings.IsSheathingLayoutVisible;
                    // Layer tabs follow IsInnerSheathingVisible and IsOuterSheathingVisible. For
                    // example, with the outer layer off, only the inner layout, division profile,
                    // mark and opening tabs stay visible.
                    layoutInnerTabProvider.IsVisible = settings.IsInnerSheathingVisible;
                    layoutOuterTabProvider.IsVisible = settings.IsOuterSheathingVisible;

                    divisionProfileNode.IsVisible = settings.IsDivisionProfileVisible;
                    divisionProfileInnerTabProvider.IsVisible = settings.IsInnerSheathingVisible;
                    divisionProfileOuterTabProvider.IsVisible = settings.IsOuterSheathingVisible;

                    markNode.IsVisible = settings.IsMarkSettingsVisible;
                    markInnerTab.IsVisible          = settings.IsInnerSheathingVisible;
                    markOuterTab.IsVisible          = settings.IsOuterSheathingVisible;

                    additionalOpeningOffsets.IsVisible = settings.IsOpeningVisible;
                    offsetInner.IsVisible              = settings.IsInnerSheathingVisible;
                    offsetOuter.IsVisible              = settings.IsOuterSheathingVisible;

                    // The L node keeps the host gate, while its tabs below combine a layer flag
                    // with a corner flag.
                    lConnectionNode.IsVisible = isVisibleTreeOrTab && settings.IsLConnectionVisible;
                    // A corner tab needs both its layer flag and its corner flag. Example: inner
                    // layer on, outer layer off, outer corner on and inner corner off leaves only
                    // lOuterCornerInnerTab visible of the four L tabs.
                    lOuterCornerInnerTab.IsVisible = settings.IsInnerSheathingVisible && settings.IsLConnectionOuterCornerVisible;
                    lInnerCornerInnerTab.IsVisible = settings.IsInnerSheathingVisible && settings.IsLConnectionInnerCornerVisible;
                    lOuterCornerOuterTab.IsVisible = settings.IsOuterSheathingVisible && settings.IsLConnectionOuterCornerVisible;
                    lInnerCornerOuterTab.IsVisible = settings.IsOuterSheathingVisible && settings.IsLConnectionInnerCornerVisible;

                    // The V tabs follow the same rule as the L tabs.
                    vConnectionNode.IsVisible = isVisibleTreeOrTab && settings.IsVConnectionVisible;
                    vOuterCornerInnerTab.IsVisible      = settings.IsInnerSheathingVisible && settings.IsVConnectionOuterCornerVisible;
                    vInnerCornerInnerTab.IsVisible      = settings.IsInnerSheathingVisible && settings.IsVConnectionInnerCornerVisible;
                    vOuterCornerOuterTab.IsVisible      = settings.IsOuterSheathingVisible && settings.IsVConnectionOuterCornerVisible;
                    vInnerConerOuterTab.IsVisible       = settings.IsOuterSheathingVisible && settings.IsVConnectionInnerCornerVisible;

                    freeConnectionNode.IsVisible        = settings.IsEndConnectionVisible;
                    // Each start-end tab needs the host flag, the start-end flag and its layer
                    // flag. On a floor host without OPEN_ALL_TREE, both stay hidden whatever the
                    // settings say.
                    freeStartEndInnerTab.IsVisible      = isVisibleTreeOrTab && settings.IsStartEndConnectionVisible && settings.IsInnerSheathingVisible;
                    freeStartEndOuterTab.IsVisible      = isVisibleTreeOrTab && settings.IsStartEndConnectionVisible && settings.IsOuterSheathingVisible;
                    // The totally free start and end tabs ignore the layer flags.
                    totallyFreeStartTabProvider.IsVisible = settings.IsFreeStartConnectionVisible;
                    totallyFreeEndTabProvider.IsVisible = settings.IsFreeEndConnectionVisible;

                    tConnectionNode.IsVisible = isVisibleTreeOrTab && settings.IsTConnectionVisible;
                };
        }

        /// <summary>
        /// Walks every tab of every node, looks up a public method named RefreshTabImages on the
        /// tab's runtime type, and invokes it with the configuration as the only argument. Tabs
        /// without that method are skipped. The sender and event arguments are never read.
        /// </summary>
        private void SettingsChanged( object sender, PropertyChangedEventArgs e )
        {
            try
            {
                foreach( var treeViewNodeProvider in TreeNodes )
                {
                    // Tabs in hidden nodes, and hidden tabs, are visited too; visibility plays no
                    // part here.
                    foreach( var provider in treeViewNodeProvider.TabsProvider )
                    {
                        // The per-tab try means one failing tab does not stop the others from
                        // being refreshed. The outer try covers failures of the iteration itself.
                        // Exceptions in either are discarded without logging, unlike in InitTabs.
                        try
                        {
                            // Type.GetMethod(string) finds only public methods. It throws
                            // AmbiguousMatchException when the name is overloaded, and the inner
                            // catch turns that into a skip for this tab.
                            var method = provider.GetType().GetMethod( "RefreshTabImages" );

                            if( method != null )
                            {
                                // The type check prevents the call when the configuration is of
                                // some other type. The one-element array is the argument list, so
                                // RefreshTabImages must take exactly one parameter that accepts
                                // the configuration; otherwise Invoke throws and this tab is
                                // skipped.
                                if( EffectiveConfigurationVm is PartConfigurationVM || EffectiveConfigurationVm is SheathingConfigurationVM )
                                    method.Invoke( provider, new[] { EffectiveConfigurationVm } );
                            }
                        }
                        catch { }
                    }
                }
            }
            catch { }
        }
    }
}
