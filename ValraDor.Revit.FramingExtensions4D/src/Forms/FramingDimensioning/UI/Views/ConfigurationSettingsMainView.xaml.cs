/*
 * Shows the settings view model as a dialog that ends in one of two ways: either the view model
 * raises Close and its flag becomes DialogResult, or the user closes the window and the view model
 * is told to close with false.
 */
namespace ValraDor.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.Views;

using ValraDor.Common.UI.ViewInitialization;
using ValraDor.Common.UI.ViewInitialization.ViewInitiliazers;
using ValraDor.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.ViewModels;
using System.ComponentModel;
using System.Windows;

public partial class ConfigurationSettingsMainView : Window
{
    public ConfigurationSettingsMainView(ConfigurationSettingsMainViewModel viewModel)
        : this(viewModel, new EmptyViewInitializer())
    { }

    public ConfigurationSettingsMainView(ConfigurationSettingsMainViewModel viewModel, IViewInitializer viewInitializer)
    {
        InitializeComponent();
        viewInitializer.InitializeView(this);

        DataContext = viewModel;

        viewModel.Close += CloseView;
        Closing += ViewClosing;
    }

    private void ViewClosing(object sender, CancelEventArgs e)
    {
        // Both handlers are detached before the view model's CloseView is called, so any Close it
        // raises no longer reaches this window.
        Closing -= ViewClosing;
        ((ConfigurationSettingsMainViewModel)DataContext).Close -= CloseView;
        ((ConfigurationSettingsMainViewModel)DataContext).CloseView(false);
        this.DialogResult = false;
        this.DataContext = null;
    }

    private void CloseView(bool result)
    {
        Closing -= ViewClosing;
        ((ConfigurationSettingsMainViewModel)DataContext).Close -= CloseView;
        this.DialogResult = result;
        Close();
    }
}
