/*
 * Opens the modal tree-configuration window for sheathing or part (paneling) configurations in
 * three modes: general editing of the shared repository, modification of one configuration against
 * layer metadata, and opening modification. InitializeConfigurationWindow chooses the window
 * identity, title and settings file from the generic type. It creates the window shower and its
 * configuration manager, and returns null when that window is already open; each public method
 * passes that null back to its caller. General mode then adds host-link controls whose link data
 * follows duplicate, rename and delete events and is persisted on OK. The modification modes
 * adjust the current view model and apply the same adjustment again whenever the manager switches
 * configurations.
 */
using System.Linq;
using System.Windows;
using ValraDor.CommonControls.UI.TreeConfiguration;
using ValraDor.DataAnalytics.GoogleAnalytics;
using ValraDor.ElementExtentions;
using ValraDor.Repository.Configuration;
using ValraDor.Repository.Configuration.Interfaces;
using ValraDor.Repository.Repositories.Implementations;
using ValraDor.Revit.FramingExtensions4D.Classes.Parts.Split.Modify;
using ValraDor.Revit.FramingExtensions4D.Forms.HostLink;
using ValraDor.Revit.FramingExtensions4D.Forms.PartConfiguration.Controllers;
using ValraDor.Utilities.AppDomainUtils;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System.Windows.Controls;
using System.Windows.Data;
using Ac.Revit.Framing4D.UI.ViewModels.FrameHostTypes;
using Ac.Revit.Framing4D.UI.ViewModels;
using ValraDor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig;

namespace ValraDor.Revit.FramingExtensions4D.Forms.PartConfiguration.VM
{
    public class TMainWindow2PartOrSheathingConfigurationShower
    {
        /// <summary>
        /// Window identity, title localization key and settings file for the sheathing window,
        /// chosen by InitializeConfigurationWindow when T is SheathingConfigurationVM.
        /// </summary>
        private const string SheathingConfigWindowGuid = "885E2319-03C4-4244-A7D1-415637538664";
        private const string SheathingConfigWindowTitleMessageKey = "cSheathingConfigurationForm";
        private const string SheathingConfigWindowSettingsFilename = "SheathingConfigutationWindowSettings.xml";

        /// <summary>
        /// The matching set, used when T is PartConfigurationVM.
        /// </summary>
        private const string PartConfigWindowGuid = "E15FBE58-E4A4-471E-B4D3-7E87CDA0374A";
        private const string PartConfigWindowTitleMessageKey = "globalCaptionPartSettingsForm";
        private const string PartConfigWindowSettingsFilename = "PartConfigutationWindowSettings.xml";

        /// <summary>
        /// Localization key for the label of the checkbox that ShowFormForModification adds.
        /// </summary>
        private const string HideUnusedTabsLabelKey = "labelHideUnusedTabs";
        //
        // Summary:
        //     Shows form for configuration creation.
        //
        // Returns:
        //     Revit form result or NULL if form was opened already.
        public static bool? ShowForm<T>(UIApplication uiApp)
            where T : class, IXmlConfiguration, IXmlConfigurationWithPersistance<T>, new()
        {
            // Null means a window with this identity is already open, so no controls are added and
            // null is returned, which callers can tell apart from a dialog result.
            var shower = InitializeConfigurationWindow<T>(uiApp);
            if(shower == null)
            {
                return null;
            }

            // Host-link controls are added only in this general mode, because the cast inside
            // AddHostLinkControls relies on the non-modification manager that
            // InitializeConfigurationWindow creates.
            AddHostLinkControls(uiApp.ActiveUIDocument.Document, shower);

            return shower.Form.ShowDialog();
        }

        /// <summary>
        /// Embeds a host-link button and settings panel in the window and wires the manager's
        /// events so the frame host type link data follows configuration duplicates, renames and
        /// deletes.
        /// </summary>
        private static void AddHostLinkControls<T>(Document document, TMainWindow2Shower<PartOrSheathingConfigurationTreeWindowVM<T>> shower)
            where T : class, IXmlConfiguration, IXmlConfigurationWithPersistance<T>, new()
        {
            // Computed once per window; if T is neither type, both flags stay false and the
            // handlers below leave the link data untouched.
            bool isSheathingConfig = typeof(T) == typeof(SheathingConfigurationVM);
            bool isPanelingConfig = typeof(T) == typeof(PartConfigurationVM);

            HostLinkButton hostLinkButton = new HostLinkButton();
            // Loaded from the document once; every handler below changes this same instance, and
            // only the OK handler persists it.
            FrameHostTypesMegaConfig frameHostTypesConfig = FrameHostTypesMegaConfig.GetAllLinkInfo(document);
            HostLinkSettings hostLinkSettingsForm = new HostLinkSettings(frameHostTypesConfig);

            // The settings panel's visibility follows the button's IsExpanded value through the
            // BoolToVisibleOrHidden converter.
            Binding binding = new Binding("IsExpanded")
            {
                Source = hostLinkButton,
                Converter = new ValraDor.Wpf.Extensions.Converters.BoolToVisibleOrHidden()
            };

            hostLinkSettingsForm.SetBinding(UIElement.VisibilityProperty, binding);

            shower.Form.gridForCustomControlsAfterMenu.Children.Add(hostLinkButton);

            // Clean secondary window and add HostLink window.
            shower.Form.SecondRowGridPlaceholder.ColumnDefinitions.Clear();
            // A single default column, which is star-sized in WPF, replaces whatever columns were
            // there, so the host-link panel fills the second row.
            shower.Form.SecondRowGridPlaceholder.ColumnDefinitions.Add(new ColumnDefinition());
            shower.Form.SecondRowGridPlaceholder.Children.Add(hostLinkSettingsForm);

            //Bind save method to main repo.
            shower.Form.buttonOk.Click += (sender, args) =>
            {
                // Edits made by the duplicate, rename and delete handlers reach storage only
                // through this call, which runs on OK.
                frameHostTypesConfig.Persist();
            };

            // The cast holds because ShowForm reaches this point only after
            // InitializeConfigurationWindow created a PartOrSheathingConfigurationVmConfigManager
            // in non-modification mode.
            var configManager = shower.ConfigManager as PartOrSheathingConfigurationVmConfigManager<T>;

            // Add duplicate functionality.
            configManager.ConfigurationDuplicated += (sender, args) =>
            {
                // Looks up the new copy by its id in the shared repository's base info; if it is
                // not found, nothing is added to the link data.
                var foundConfig = PartConfiguration.PartOrSheathingConfigurationVmRepository<T>.GetRepository().GetConfigBaseInfo(false).Find(x => x.GUID == args.ConfigurationId);

                if (foundConfig == null)
                {
                    return;
                }

                // The link entry takes the configuration's GUID as its id and the configuration's
                // name for both name arguments.
                FrameConfigurationBase frameConfig = new FrameConfigurationBase(foundConfig.ConfigurationName, foundConfig.GUID, Config.ConfigurationType.NONE, 0, foundConfig.ConfigurationName);

                if (isSheathingConfig)
                {
                    frameHostTypesConfig.AddNewSheathingConfig(frameConfig);
                }
                else if (isPanelingConfig)
                {
                    frameHostTypesConfig.AddNewPanelingConfig(frameConfig);
                }
            };

            // Add rename functionality.
            configManager.ConfigurationRenamed += (sender, args) =>
            {
                if (isSheathingConfig)
                {
                    frameHostTypesConfig.RenameSheathingConfig(args.ConfigurationId, args.ConfigurationName);
                }
                else if (isPanelingConfig)
                {
                    frameHostTypesConfig.RenamePanelingConfig(args.ConfigurationId, args.ConfigurationName);
                }
            };

            // Add delete functionality
            configManager.ConfigurationDeleted += (sender, args) =>
            {
                if (isSheathingConfig)
                {
                    frameHostTypesConfig.DeleteSheathingConfig(args.ConfigurationId);
                }
                else if (isPanelingConfig)
                {
                    frameHostTypesConfig.DeletePanelingConfig(args.ConfigurationId);
                }
            };

            // Selecting a layer in the host-link panel selects the configuration of the same name
            // in the window's combo box. This happens only for row or sheathing/paneling
            // selections, and only for layer types that suit this window's configuration kind.
            hostLinkSettingsForm.FamilyTypeLayersSettings.LayerSelected += (sender, args) =>
            {
                if (args.SelectionSource != LayerSelectionSource.SheathingPaneling && args.SelectionSource != LayerSelectionSource.Row)
                {
                    return;
                }

                if(isSheathingConfig && !Frame.Layers.FrameLayerTypeUtils.IsSheathing(args.LayerType))
                {
                    return;
                }

                // Part (paneling) windows react only to these eight layer types; any other type is
                // ignored.
                if (isPanelingConfig && 
                    args.LayerType != Frame.Layers.FrameLayerType.Frame && 
                    args.LayerType != Frame.Layers.FrameLayerType.Nailer && 
                    args.LayerType != Frame.Layers.FrameLayerType.Siding && 
                    args.LayerType != Frame.Layers.FrameLayerType.WoodLog && 
                    args.LayerType != Frame.Layers.FrameLayerType.Batting && 
                    args.LayerType != Frame.Layers.FrameLayerType.SecondaryFrame && 
                    args.LayerType != Frame.Layers.FrameLayerType.VerticalSiding && 
                    args.LayerType != Frame.Layers.FrameLayerType.Paneling)
                {
                    return;
                }

                // Matching is by name, not GUID. With duplicate names the first item in the combo
                // box wins, and when nothing matches the current selection stays.
                T foundSheathingConfig = configManager.cbConfigs.Items.OfType<T>().FirstOrDefault(x => x.ConfigurationName == args.SheathingPanelingConfigName);

                if (foundSheathingConfig == null)
                {
                    return;
                }

                configManager.cbConfigs.SelectedItem = foundSheathingConfig;
            };
        }

        //
        // Summary:
        //     Shows form for configuration modification using metadata.
        //
        // Returns:
        //     Revit form result or NULL if form was opened already.
        public static bool? ShowFormForModification<T>(UIApplication uiApp, GenericRepository<T> repository, PartLayerMetadata partLayerMetadata)
            where T : class, IXmlConfiguration, IXmlConfigurationWithPersistance<T>, new()
        {
            // Modification mode uses the caller's repository with a single-configuration manager.
            var shower = InitializeConfigurationWindow<T>(uiApp, repository, true);
            if (shower == null)
            {
                return null;
            }

            // Manage modification visibility.
            string pathBinding = null;
            // pathBinding receives the property name only when the effective view model is one of
            // the two known types. Its Visibility is rebuilt from partLayerMetadata.
            var sheathingVm = shower.ConfigManager.GetCurentConfigVM().EffectiveConfigurationVm as SheathingConfigurationVM;
            if(sheathingVm != null)
            {
                pathBinding = "HideUnusedTabs";
                sheathingVm.Visibility = new SheathingConfigurationVM.VisibilitySettings(partLayerMetadata);
            }
            else
            {
                var partVm = shower.ConfigManager.GetCurentConfigVM().EffectiveConfigurationVm as PartConfigurationVM;
                if(partVm != null)
                {
                    pathBinding = "HideUnusedTabs";
                    partVm.Visibility = new PartConfigurationVM.VisibilitySettings(partLayerMetadata);
                }
            }

            // Add HideUnusedTabs checkbox.
            var vm = shower.ConfigManager.GetCurentConfigVM();
            var hideUnusedTabsCheckbox = new CheckBox()
            {
                Content = Ac.Mui.Localization.GetString(HideUnusedTabsLabelKey)
            };

            // Checking and unchecking both refresh the window and move to the first tab that has a
            // visible node, so the active tab follows the new visibility state.
            hideUnusedTabsCheckbox.Checked += (sender, args) =>
            {
                shower.Form.Refresh();
                shower.Form.SetActiveTabWithFirstVisibleNode();
            };
            hideUnusedTabsCheckbox.Unchecked += (sender, args) =>
            {
                shower.Form.Refresh();
                shower.Form.SetActiveTabWithFirstVisibleNode();
            };

            // IsChecked binds two-way by default in WPF, so toggling the checkbox writes
            // HideUnusedTabs on the effective view model.
            var binding = new Binding(pathBinding)
            {
                Source = vm.EffectiveConfigurationVm
            };

            hideUnusedTabsCheckbox.SetBinding(CheckBox.IsCheckedProperty, binding);

            shower.Form.gridForCustomControlsAfterMenu.Children.Add(hideUnusedTabsCheckbox);

            // The cast holds because InitializeConfigurationWindow creates a
            // SinglePartOrSheathingConfigurationVmConfigManager in modification mode.
            var partOrSheatingConfigurationVmConfigManager = shower.ConfigManager as SinglePartOrSheathingConfigurationVmConfigManager<T>;
            // When the manager switches to another view model, Visibility is rebuilt for it and
            // the checkbox is bound again, since the earlier binding's source is still the
            // previous view model object.
            partOrSheatingConfigurationVmConfigManager.ConfigurationChanged += (sender, args) =>
            {
                var sheathingVm = args.ConfigVm as SheathingConfigurationVM;
                if (sheathingVm != null)
                {
                    sheathingVm.Visibility = new SheathingConfigurationVM.VisibilitySettings(partLayerMetadata);
                    var binding = new Binding(pathBinding)
                    {
                        Source = sheathingVm
                    };

                    hideUnusedTabsCheckbox.SetBinding(CheckBox.IsCheckedProperty, binding);
                    return;
                }

                var partVm = args.ConfigVm as PartConfigurationVM;
                if (partVm != null)
                {
                    partVm.Visibility = new PartConfigurationVM.VisibilitySettings(partLayerMetadata);
                    var binding = new Binding(pathBinding)
                    {
                        Source = partVm
                    };

                    hideUnusedTabsCheckbox.SetBinding(CheckBox.IsCheckedProperty, binding);
                }
            };

            return shower.Form.ShowDialog();
        }

        /// <summary>
        /// Returns false without opening anything when the metadata is not
        /// ModifyOpeningPartLayerMetadata, and null when the window is already open.
        /// </summary>
        public static bool? ShowFormForOpeningsModification<T>(UIApplication uiApp, GenericRepository<T> repository, PartLayerMetadata partLayerMetadata)
            where T : class, IXmlConfiguration, IXmlConfigurationWithPersistance<T>, new()
        {
            if(partLayerMetadata is not ModifyOpeningPartLayerMetadata modifyOpeningPartLayerMetadata)
            {
                return false;
            }

            var shower = InitializeConfigurationWindow<T>(uiApp, repository, true);
            if (shower == null)
            {
                return null;
            }

            // Applies the opening metadata to the current view model now; the handler below
            // applies it to each view model the manager switches to later.
            var sheathingVm = shower.ConfigManager.GetCurentConfigVM().EffectiveConfigurationVm as SheathingConfigurationVM;
            if (sheathingVm != null)
            {
                sheathingVm.UpdateForOpeningModification(modifyOpeningPartLayerMetadata);
            }
            else
            {
                var partVm = shower.ConfigManager.GetCurentConfigVM().EffectiveConfigurationVm as PartConfigurationVM;
                if (partVm != null)
                {
                    partVm.UpdateForOpeningModification(modifyOpeningPartLayerMetadata);
                }
            }

            var partOrSheatingConfigurationVmConfigManager = shower.ConfigManager as SinglePartOrSheathingConfigurationVmConfigManager<T>;
            partOrSheatingConfigurationVmConfigManager.ConfigurationChanged += (sender, args) =>
            {
                var sheathingVm = args.ConfigVm as SheathingConfigurationVM;
                if (sheathingVm != null)
                {
                    sheathingVm.UpdateForOpeningModification(modifyOpeningPartLayerMetadata);
                }
                else
                {
                    var partVm = args.ConfigVm as PartConfigurationVM;
                    if (partVm != null)
                    {
                        partVm.UpdateForOpeningModification(modifyOpeningPartLayerMetadata);
                    }
                }

                // After each switch, the active tab moves to the first one that has a visible
                // node.
                shower.Form.SetActiveTabWithFirstVisibleNode();
            };

            // The save-as button and the extra options menu are hidden in this mode.
            shower.Form.btSaveA.Visibility = Visibility.Hidden;
            shower.Form.MoreOptionsMenu.Visibility = Visibility.Hidden;
            // The active tab is chosen here once, because the handler above runs only on later
            // switches.
            shower.Form.SetActiveTabWithFirstVisibleNode();

            return shower.Form.ShowDialog();
        }

        /// <summary>
        /// Builds and prepares the window shower, or returns null when a window with the same
        /// identity is already open. If T is neither configuration type, the identity, title key
        /// and settings file all stay null.
        /// </summary>
        private static TMainWindow2Shower<PartOrSheathingConfigurationTreeWindowVM<T>> InitializeConfigurationWindow<T>(UIApplication uiApp, GenericRepository<T> repository = null, bool isModification = false)
            where T : class, IXmlConfiguration, IXmlConfigurationWithPersistance<T>, new()
        {
            string windowGuid = null;
            string titleMessageKey = null;
            string windowSettingsFilename = null;

            if(typeof(T) == typeof(SheathingConfigurationVM))
            {
                windowGuid = SheathingConfigWindowGuid;
                titleMessageKey = SheathingConfigWindowTitleMessageKey;
                windowSettingsFilename = SheathingConfigWindowSettingsFilename;
            }
            else if (typeof(T) == typeof(PartConfigurationVM))
            {
                windowGuid = PartConfigWindowGuid;
                titleMessageKey = PartConfigWindowTitleMessageKey;
                windowSettingsFilename = PartConfigWindowSettingsFilename;
            }

            var shower = new TMainWindow2Shower<PartOrSheathingConfigurationTreeWindowVM<T>>(windowGuid, !isModification);

            if (shower.WasAlreadyOpened)
            {
                return null;
            }

            if (isModification)
            {
                shower.ConfigManager = new SinglePartOrSheathingConfigurationVmConfigManager<T>(shower.Form,
                    uiApp.ActiveUIDocument.Document, repository);
            }
            else
            {
                // General mode ignores any repository passed in and uses the shared repository for
                // T.
                repository = PartConfiguration.PartOrSheathingConfigurationVmRepository<T>.GetRepository();
                shower.ConfigManager = new PartOrSheathingConfigurationVmConfigManager<T>(shower.Form,
                    uiApp.ActiveUIDocument.Document, repository);
            }

            TreeConfigWindowHelper.SetTemplateDictionaries(shower.Form);
            var currentConfig = shower.ConfigManager.GetCurentConfigVM();
            shower.Form.BindCurrentConfig(currentConfig);

            shower.Form.Width = 1310;
            shower.Form.Height = 700;

            shower.Form.HelpUrl = ConfigAppDomain.GetHelpUrl();
            // The title is the component display name, a period and a space, then the localized
            // caption.
            shower.Form.Title = $"{ConfigAppDomain.GetComponentDisplayName()}. {Ac.Mui.Localization.GetString(titleMessageKey)}";
            shower.Form.DocHolder = new DocumentContainer(uiApp, false);

            // Each window kind keeps its own settings file, chosen above from T.
            Common.UI.ConfigurabelWindowSettingsAutomatic.BindWindowSettingsToFile(shower.Form, windowSettingsFilename);

            Ga4TrackerHelper.AttachGATrakcingToWindow(shower.Form);

            return shower;
        }
    }
}
