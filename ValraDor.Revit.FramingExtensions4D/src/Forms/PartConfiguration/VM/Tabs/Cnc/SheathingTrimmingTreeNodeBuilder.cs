/*
 * Builds the Sheathing Trimming node of the configuration tree and handles adding and removing its
 * tabs. A caller gets a builder from ForTreeConfigMainWindow and must supply the configuration and
 * a tab builder before Provide, which reads both. Provide creates one tab per item in ConfigItems.
 * AddTab and RemoveTab are wired to each tab as weak actions and keep ConfigItems, the node's tab
 * collection and the window's tab display in step.
 */
using Ac.Mui;
using ValraDor.CommonControls.UI.TreeConfiguration;
using ValraDor.CommonControls.UI.TreeConfiguration.Classes;
using ValraDor.CommonControls.UI.TreeConfiguration.Classes.Interfaces;
using ValraDor.Revit.FramingExtensions4D.Classes.CNC.ExportConfig;
using ValraDor.Revit.FramingExtensions4D.Classes.Utils;
using ValraDor.Wpf.Extensions.EventsHandlers.WeakAction;
using ValraDor.Wpf.Extensions.ObservableCollections;
using System;

namespace ValraDor.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Cnc
{
    public class SheathingTrimmingTreeNodeBuilder
    {
        private TreeConfigMainWindow _mainView;
        private SheathingTrimmingConfiguration _config;
        private AddRemoveConfigurationTabBuilder _tabBuilder;
        private string _treeImagesBasePath;
        /// <summary>
        /// This field is static, so calling UsingVisibilitySettings on any builder instance changes
        /// the value that every later Provide call uses.
        /// </summary>
        private static AdvancedExportSettingsVisibility _visibilitySettings;

        private SheathingTrimmingTreeNodeBuilder(TreeConfigMainWindow mainView)
        {
            _mainView = mainView;
        }

        public static SheathingTrimmingTreeNodeBuilder ForTreeConfigMainWindow(TreeConfigMainWindow mainView)
        {

            return new SheathingTrimmingTreeNodeBuilder(mainView);
        }

        public SheathingTrimmingTreeNodeBuilder UsingVisibilitySettings(AdvancedExportSettingsVisibility settings)
        {
            _visibilitySettings = settings;
            return this;
        }

        public SheathingTrimmingTreeNodeBuilder SetTabImageBasePath(string treeImagesBasePath)
        {
            _treeImagesBasePath = treeImagesBasePath;
            return this;
        }

        public SheathingTrimmingTreeNodeBuilder ForConfiguration(SheathingTrimmingConfiguration configuration)
        {
            _config = configuration;
            return this;
        }

        public SheathingTrimmingTreeNodeBuilder UsingTabBuilder(AddRemoveConfigurationTabBuilder tabBuilder)
        {
            _tabBuilder = tabBuilder;
            return this;
        }

        public TreeViewNodeProvider Provide()
        {
            var result = new TreeViewNodeProvider(Localization.GetString("globalCaptionSheetingTrimmingConfig", "Sheathing Trimming"),
                new ObservableCollectionEx<ITreeViewTabProvider>(),
                "SheetingTrimmingConfig")
            {
                VisibilitySettings = _visibilitySettings,
                ImageResourceName = $"{_treeImagesBasePath}OpeningTrimmingTree.png"
            };
            result.Data = result;

            // ForConfiguration must be called first, because a null _config throws here. An empty
            // ConfigItems gives a node with no tabs.
            foreach (SheetingTrimmingConfig c in _config.ConfigItems)
                result.TabsProvider.Add(CreateTab(c));

            return result;
        }

        private ITreeViewTabProvider CreateTab(SheetingTrimmingConfig configItem)
        {
            // Reuses the single shared tab builder. Every setter is reapplied on each call,
            // overwriting the previous tab's values, and Build returns a new provider bound to
            // configItem.
            return _tabBuilder
                .SetAddTabAction(new WeakAction<TreeViewTabProviderWithAddRemove>(AddTab, true))
                .SetRemoveTabAction(new WeakAction<TreeViewTabProviderWithAddRemove>(RemoveTab, true))
                .SetTagName("SheetingTrimmingConfigTab")
                .SetDisplayName(FramingLocalizationUtils.GetString("globalCaptionSheetingTrimming", "Sheathing Trimming"))
                .SetTabInnerImage("pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\Images\\Tabs\\CNC\\SheathingTrimming_Tab_2D.png")
                .SetDataContext(configItem)
                .Build();
        }

        public void AddTab(TreeViewTabProviderWithAddRemove tabsProvider)
        {
            // Any exception is swallowed, and steps completed before it are not rolled back.
            try
            {
                // Caps the list at 10 items: with 9 items a click adds the tenth, and with 10 it
                // returns without change.
                if (_config.ConfigItems.Count == 10)
                {
                    return; //10 is max count of configs
                }

                // Works only while the window's NodeData is a TreeViewNodeProvider; otherwise the
                // click is ignored.
                if (_mainView.NodeData is not TreeViewNodeProvider nodeProvider)
                    return;

                // The new item starts as a copy of the clicked tab's configuration; if that copy
                // is null, nothing is added.
                SheetingTrimmingConfig newConfig = ObjectCopier.CloneXML((tabsProvider.Data as SheetingTrimmingConfig));
                if (newConfig == null)
                    return;

                // A fresh Uid keeps the copy distinct from its source.
                newConfig.Uid = Guid.NewGuid().ToString();
                newConfig.ValidForLayers.InverseUtilizedLayers();
                _config.ConfigItems.Add(newConfig);

                ITreeViewTabProvider newTabProvider = CreateTab(newConfig);
                nodeProvider.TabsProvider.Add(newTabProvider);
                _mainView.tc.ItemsSource = nodeProvider.TabsProvider;
                _mainView.tc.SelectedItem = newTabProvider;
            }
            catch
            { }
        }

        public void RemoveTab(TreeViewTabProviderWithAddRemove tabsProvider)
        {
            try
            {
                // Keeps at least one item: with a single item left, the click does nothing.
                if (_config.ConfigItems.Count == 1)
                {
                    return; //only one config left
                }

                if (_mainView.NodeData is not TreeViewNodeProvider nodeProvider)
                    return;

                // The item is removed from ConfigItems before the tab. The index is read before
                // removal so the selection can move relative to it.
                _config.ConfigItems.Remove(tabsProvider.Data as SheetingTrimmingConfig);
                int index = nodeProvider.TabsProvider.IndexOf(tabsProvider);
                nodeProvider.TabsProvider.Remove(tabsProvider);
                _mainView.tc.ItemsSource = nodeProvider.TabsProvider;
                // Selects the tab before the removed one: removing index 3 selects 2, and removing
                // index 0 selects 0, which is now the next tab. If the tab was not found, IndexOf
                // gives -1 and that value is assigned.
                _mainView.tc.SelectedIndex = index > 0 ? index - 1 : index;
            }
            catch
            {
            }
        }
    }
}
