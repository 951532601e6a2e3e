/*
 * Ties a TreeConfigMainWindow's combo box, buttons and menu items to a GenericRepository<T>. The
 * combo box holds the configurations themselves. Whichever one is picked is wrapped in a tree view
 * model, bound to the form and announced by ConfigurationChanged. Save as, New and Rename ask for
 * a name through AskName and write to the repository at once. Other edits are written only when OK
 * saves every listed configuration.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using ValraDor.CommonControls.UI.TreeConfiguration;
using ValraDor.Repository.Configuration;
using ValraDor.Repository.Configuration.Interfaces;
using ValraDor.Repository.Repositories.Implementations;
using ValraDor.Revit.FramingExtensions4D.Classes.Utils;
using ValraDor.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.MessageViewModels;
using ValraDor.Revit.FramingExtensions4D.Forms.PartConfiguration.VM;

namespace ValraDor.Revit.FramingExtensions4D.Forms.PartConfiguration.Controllers
{
    public class ConfigurationChangedEventArgs<T> : EventArgs
    {
        public ConfigurationChangedEventArgs(T configVm)
        {
            ConfigVm = configVm;
        }

        public T ConfigVm { get; }
    }

    public class ConfigurationEventArgs : EventArgs
    {
        public ConfigurationEventArgs(string configurationId, string configurationName)
        {
            ConfigurationId = configurationId;
            ConfigurationName = configurationName;
        }

        public string ConfigurationId { get; }

        public string ConfigurationName { get; }
    }

    /// <summary>
    /// Edits the configurations of a repository in a tree window: the window's combo box lists
    /// them, re-read from the repository, and picks the one whose tree is shown. "Save as" adds a
    /// copy of the shown one to the repository; OK saves them all.
    /// </summary>
    public class SinglePartOrSheathingConfigurationVmConfigManager<T> : IConfigManager<PartOrSheathingConfigurationTreeWindowVM<T>>
        where T : class, IXmlConfiguration, IXmlConfigurationWithPersistance<T>, new()
    {
        protected readonly TreeConfigMainWindow Form;
        protected readonly GenericRepository<T> Repository;
        private PartOrSheathingConfigurationTreeWindowVM<T> _currentConfigVm;

        public SinglePartOrSheathingConfigurationVmConfigManager(TreeConfigMainWindow form, Autodesk.Revit.DB.Document document, GenericRepository<T> repository)
        {
            Form = form;
            Repository = repository;

            // Each listed item is the full configuration loaded by its GUID, not just its base
            // info.
            foreach (var info in repository.GetConfigBaseInfo(true))
                cbConfigs.Items.Add(repository.Get(info.GUID));
            // The list is never left empty, so index 0 below exists; this default has no GUID and
            // is not in the repository until it is saved.
            if (cbConfigs.Items.Count == 0)
                cbConfigs.Items.Add(new T { ConfigurationName = Ac.Mui.Localization.GetString("globalCaptionDefault", "Default") });

            // The selection is set before OnConfigSelected is attached, so the first
            // configuration's view model is built here directly and ConfigurationChanged is not
            // raised for it.
            cbConfigs.SelectedIndex = 0;
            _currentConfigVm = new PartOrSheathingConfigurationTreeWindowVM<T>((T)cbConfigs.SelectedItem);
            cbConfigs.SelectionChanged += OnConfigSelected;
            form.buttonOk.Click += (sender, args) => cbConfigs.Items.OfType<T>().ToList().ForEach(repository.Save);
            // The copy comes from XML serialization, so it also carries the source's GUID until
            // Add replaces it.
            form.btSaveA.Click += (sender, args) => Add(ObjectCopier.CloneXML(CurrentConfig), CurrentConfig.ConfigurationName);
        }

        public ComboBox cbConfigs => Form.cbConfigs;

        /// <summary>Raised once the tree of a newly picked configuration is shown.</summary>
        public event EventHandler<ConfigurationChangedEventArgs<T>> ConfigurationChanged;

        /// <summary>Raised when a configuration, new or copied, has been added to the repository.</summary>
        public event EventHandler<ConfigurationEventArgs> ConfigurationDuplicated;

        public PartOrSheathingConfigurationTreeWindowVM<T> GetCurentConfigVM() => _currentConfigVm;

        protected T CurrentConfig => _currentConfigVm.EffectiveConfigurationVm;

        private void OnConfigSelected(object sender, SelectionChangedEventArgs e)
        {
            // A null or non-T selection, or picking again the configuration already shown, changes
            // nothing.
            if (cbConfigs.SelectedItem is not T config || config == CurrentConfig)
                return;

            _currentConfigVm = new PartOrSheathingConfigurationTreeWindowVM<T>(config);
            Form.BindCurrentConfig(_currentConfigVm);
            ConfigurationChanged?.Invoke(this, new ConfigurationChangedEventArgs<T>(config));
        }

        protected void Add(T config, string initialName)
        {
            string name = AskName(initialName);
            if (name == null)
                return;

            // A fresh GUID keeps a copy made by Save as from overwriting its source when it is
            // saved.
            config.GUID = Guid.NewGuid().ToString();
            config.ConfigurationName = name;
            Repository.Save(config);
            cbConfigs.Items.Add(config);
            // Selecting the new item runs OnConfigSelected, so ConfigurationChanged is raised
            // before ConfigurationDuplicated.
            cbConfigs.SelectedItem = config;
            ConfigurationDuplicated?.Invoke(this, new ConfigurationEventArgs(config.GUID, name));
        }

        /// <summary>Asks for a name that is a valid file name and not one of the listed configurations'; null when cancelled.</summary>
        protected string AskName(string initialValue)
        {
            var vm = new GetValueViewModel(initialValue);
            // Every listed name is reserved, including the initial one when it came from an
            // existing configuration, so Save as and Rename need a changed name.
            vm.SetReservedValues(cbConfigs.Items.OfType<T>().Select(x => x.ConfigurationName).ToArray());
            var text = new TextBox { Margin = new Thickness(6) };
            // The binding updates Value on each keystroke, so Value holds the text as typed.
            text.SetBinding(TextBox.TextProperty, new Binding(nameof(GetValueViewModel.Value)) { UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });
            var ok = new Button { Content = "OK", IsDefault = true, Command = vm.OkCommand, Width = 80, Margin = new Thickness(6), HorizontalAlignment = HorizontalAlignment.Right };
            var dialog = new Window
            {
                Owner = Form, Title = Form.Title, DataContext = vm, Width = 320, SizeToContent = SizeToContent.Height,
                WindowStartupLocation = WindowStartupLocation.CenterOwner, Content = new StackPanel { Children = { text, ok } }
            };
            // Setting DialogResult closes the modal window; only a true result returns the value,
            // and any other close returns null.
            vm.Close += result => dialog.DialogResult = result;
            return dialog.ShowDialog() == true ? vm.Value : null;
        }
    }

    /// <summary>
    /// The full editor's manager: it also adds new, renames and deletes
    /// configurations in the repository, and tells each change by its event.
    /// </summary>
    public class PartOrSheathingConfigurationVmConfigManager<T> : SinglePartOrSheathingConfigurationVmConfigManager<T>
        where T : class, IXmlConfiguration, IXmlConfigurationWithPersistance<T>, new()
    {
        public PartOrSheathingConfigurationVmConfigManager(TreeConfigMainWindow form, Autodesk.Revit.DB.Document document, GenericRepository<T> repository)
            : base(form, document, repository)
        {
            // New starts from a default T with an empty suggested name.
            form.miNew.Click += (sender, args) => Add(new T(), "");
            form.miRename.Click += (sender, args) => Rename();
            form.miDelete.Click += (sender, args) => Delete();
        }

        public event EventHandler<ConfigurationEventArgs> ConfigurationRenamed;

        public event EventHandler<ConfigurationEventArgs> ConfigurationDeleted;

        private void Rename()
        {
            T config = CurrentConfig;
            string name = AskName(config.ConfigurationName);
            if (name == null)
                return;

            // The configuration is renamed in place and saved at once; Refresh makes the combo box
            // redraw its items so the new name shows.
            config.ConfigurationName = name;
            Repository.Save(config);
            cbConfigs.Items.Refresh();
            ConfigurationRenamed?.Invoke(this, new ConfigurationEventArgs(config.GUID, name));
        }

        /// <summary>The last configuration is kept; one never saved is only taken off the list.</summary>
        private void Delete()
        {
            T config = CurrentConfig;
            // With fewer than two items nothing is deleted, so the list keeps at least one
            // configuration.
            if (cbConfigs.Items.Count < 2)
                return;

            cbConfigs.Items.Remove(config);
            // Selecting the first remaining item shows its tree through OnConfigSelected.
            cbConfigs.SelectedIndex = 0;
            // A configuration that was never saved has no GUID; it leaves the list without a
            // repository call or a ConfigurationDeleted event.
            if (config.GUID == null)
                return;

            Repository.Delete(config.GUID);
            ConfigurationDeleted?.Invoke(this, new ConfigurationEventArgs(config.GUID, config.ConfigurationName));
        }
    }
}
