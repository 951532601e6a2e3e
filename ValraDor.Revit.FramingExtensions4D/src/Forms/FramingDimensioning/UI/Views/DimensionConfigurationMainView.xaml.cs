/*
 * Shows the dimension configuration view model as a dialog with the same two-way close scheme. A
 * Close raised by the view model sets DialogResult from its flag, while a close by the user tells
 * the view model to close with false and unbinds it. The view model's Load runs once, on the
 * window's first Loaded event.
 */
namespace ValraDor.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.Views;

using System;
using ValraDor.Common.UI.ViewInitialization;
using ValraDor.Common.UI.ViewInitialization.ViewInitiliazers;
using ValraDor.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.ViewModels;
using ValraDor.Wpf.Preload;
using System.Windows;
using System.ComponentModel;

public partial class DimensionConfigurationMainView : Window
{
    public DimensionConfigurationMainView(DimensionConfigurationMainViewModel viewModel)
        : this(viewModel, new EmptyViewInitializer())
    { }

    public DimensionConfigurationMainView(DimensionConfigurationMainViewModel viewModel, IViewInitializer viewInitializer)
    {
        Preloader.Load();
        InitializeComponent();
        viewInitializer.InitializeView(this);

        DataContext = viewModel;
        Loaded += Load;

        viewModel.Close += CloseView;
        Closing += ViewClosing;
    }

    private void ViewClosing(object sender, CancelEventArgs e)
    {
        Closing -= ViewClosing;
        ((DimensionConfigurationMainViewModel)DataContext).Close -= CloseView;
        ((DimensionConfigurationMainViewModel)DataContext).CloseView(false);
        this.DialogResult = false;
        this.DataContext = null;
    }

    private void CloseView(bool result)
    {
        // Unhooking ViewClosing first keeps the following Close from running the user-close path
        // and overwriting DialogResult with false.
        Closing -= ViewClosing;
        ((DimensionConfigurationMainViewModel)DataContext).Close -= CloseView;
        this.DialogResult = result;
        Close();
    }

    void Load(object sender, EventArgs args)
    {
        Loaded -= Load;
        ((DimensionConfigurationMainViewModel)DataContext).Load();
    }
}
