/*
 * Shows a details view model as a dialog and closes it when the view model raises Close, passing
 * the raised flag on as DialogResult. The Close subscription is removed on that path and also when
 * the user closes the window.
 */
namespace ValraDor.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.Views;

using ValraDor.Common.UI.ViewInitialization;
using ValraDor.Common.UI.ViewInitialization.ViewInitiliazers;
using ValraDor.Wpf.Preload;
using System.ComponentModel;
using System.Windows;
using ValraDor.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.Base;
using ValraDor.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.ViewModels;

public partial class ConfigurationSelectionMainView : Window
{
    public ConfigurationSelectionMainView(ViewModelBaseForDetails viewModel)
        : this(viewModel, new EmptyViewInitializer())
    { }

    /// <summary>
    /// The initializer runs after the XAML is loaded and before the view model is bound.
    /// </summary>
    public ConfigurationSelectionMainView(ViewModelBaseForDetails viewModel, IViewInitializer viewInitializer)
    {
        Preloader.Load();
        InitializeComponent();
        viewInitializer.InitializeView(this);

        DataContext = viewModel;

        viewModel.Close += CloseView;
        Closing += ViewClosing;
    }

    private void ViewClosing(object sender, CancelEventArgs e)
    {
        ((ConfigurationSelectionMainViewModel)DataContext).Close -= CloseView;
    }

    private void CloseView(bool result)
    {
        ((ConfigurationSelectionMainViewModel)DataContext).Close -= CloseView;
        this.DialogResult = result;
        Close();
    }
}
