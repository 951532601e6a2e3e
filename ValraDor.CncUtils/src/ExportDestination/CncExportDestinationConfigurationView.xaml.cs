/*
 * Shows a dialog for choosing where CNC export files are written and keeps the choice in
 * ConfigAppDomain under two keys. The constructor loads both values into the radio buttons and the
 * text box. Only OkClick writes them back, so cancelling leaves the stored settings unchanged.
 */
using System.Windows;
using Autodesk.Revit.UI;
using ValraDor.Utilities.AppDomainUtils;

namespace ValraDor.CncUtils.ExportDestination
{
    /// <summary>
    /// Where CNC export files go: the folder of the project file, or a custom folder. The choice is kept
    /// in the process-wide settings (ConfigAppDomain).
    /// </summary>
    public partial class CncExportDestinationConfigurationView : Window
    {
        public const string UseCustomDirectoryKey = "ValraDor.CncUtils.ExportDestination.UseCustomDirectory";
        public const string CustomDirectoryKey = "ValraDor.CncUtils.ExportDestination.CustomDirectory";

        public CncExportDestinationConfigurationView()
        {
            InitializeComponent();
            // The flag is stored as text, and only an exact match with bool.TrueString selects the
            // custom folder. A missing key falls back to bool.FalseString, so the project-file
            // folder is chosen.
            var useCustom = ConfigAppDomain.GetValue(UseCustomDirectoryKey, bool.FalseString) == bool.TrueString;
            rbCustomDirectory.IsChecked = useCustom;
            rbUserProjectFileDirectory.IsChecked = !useCustom;
            tbCustomDirectory.Text = ConfigAppDomain.GetValue(CustomDirectoryKey, "");
        }

        public static bool ShowForm(UIApplication uiApp, string title)
        {
            var view = new CncExportDestinationConfigurationView { Title = title };
            // ShowDialog returns a nullable bool, so closing without OK (null or false) gives
            // false.
            return view.ShowDialog() == true;
        }

        private void OkClick(object sender, RoutedEventArgs e)
        {
            // Writes "True" or "False", the same strings the constructor compares against. The
            // folder text is saved even when the project-file option is chosen.
            ConfigAppDomain.SetValue(UseCustomDirectoryKey, (rbCustomDirectory.IsChecked == true).ToString());
            ConfigAppDomain.SetValue(CustomDirectoryKey, tbCustomDirectory.Text);
            DialogResult = true;
        }
    }
}
