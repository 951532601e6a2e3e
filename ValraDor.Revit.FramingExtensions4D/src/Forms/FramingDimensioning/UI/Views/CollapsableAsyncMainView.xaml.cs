/*
 * Hosts an async main view model in a window that can shrink to a narrow fixed width and expand
 * back. The first real size change records the expanded width, switches sizing to height only, and
 * applies any collapse requested earlier through SetStartAsCollapsed. After that, the template's
 * btnCollapse button toggles between the two widths, swaps its arrow icon, and blanks or restores
 * the title. Once the native window exists, rounded corners are turned off and the minimize and
 * maximize buttons are hidden.
 */
namespace ValraDor.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.Views;

using ValraDor.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.ViewModels;
using ValraDor.Wpf.Preload;
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using ValraDor.Wpf.Styles.Controls;

public partial class CollapsableAsyncMainView : Window
{
    #region Dll import for disabling rounded corners

    [DllImport("dwmapi.dll", EntryPoint = "DwmSetWindowAttribute")]
    static extern int DwmSetWindowAttribute(nint hwnd, int attr, ref DwmWindowCornerPreference data, int dataSize);

    enum DwmWindowCornerPreference : int
    {
        DWMWCP_DEFAULT = 0,
        DWMWCP_DONOTROUND = 1,
        DWMWCP_ROUND = 2,
        DWMWCP_ROUNDSMALL = 3
    }

    private void OnSourceInitialized(object? sender, EventArgs e)
    {
        nint hWnd = new WindowInteropHelper(this).Handle;

        SetWindowSharpCorners(hWnd);
    }

    private void SetWindowSharpCorners(nint hwnd)
    {
        // Disables rounded corners
        var attribute = DwmWindowCornerPreference.DWMWCP_DONOTROUND;
        // The last argument is the byte size of the int-backed enum passed by reference.
        DwmSetWindowAttribute(hwnd, 33, ref attribute, 4);
    }
    #endregion

    /// <summary>
    /// Closes the window whose template holds the clicked element, so the sender must sit directly
    /// in a window's template.
    /// </summary>
    private void OnCloseClick(object sender, RoutedEventArgs e)
    {
        ((Window)((FrameworkElement)sender).TemplatedParent).Close();
    }

    private double _widthCollapsed = 59;
    private double _widthOnStart;

    private bool _startCollapsed = false;

    protected void OnWindowSizeChanged(object? sender, SizeChangedEventArgs e)
    {
        double newWidth = e.NewSize.Width;
        double prevWidth = e.PreviousSize.Width;

        // Runs once per window. A change from a zero previous width is skipped, and the next one
        // stores the width; for example, a layout to 400 records 400 as the width to restore.
        if (_widthOnStart == 0 && prevWidth != 0)
        {
            _widthOnStart = newWidth;

            // From here on, width stops following content, so the Width assignments made by
            // collapse and expand are kept.
            SizeToContent = SizeToContent.Height;
            Width = newWidth;

            if (_startCollapsed)
            {
                SetStartAsCollapsed();
                _startCollapsed = false;
            }
        }
    }

    public override void OnApplyTemplate()
    {
        var collapseButton = GetTemplateChild("btnCollapse");

        if (collapseButton is Button button)
        {
            button.Click += btnCollapseClick;
        }
        base.OnApplyTemplate();
    }

    private string _title = string.Empty;

    public CollapsableAsyncMainView(AsyncMainViewModel viewModel, string? title = null)
    {
        _title = title;

        Preloader.Load();
        InitializeComponent();

        DataContext = viewModel;
        SizeChanged += OnWindowSizeChanged;
        SourceInitialized += OnSourceInitialized;
    }

    public void SetStartAsCollapsed()
    {
        _startCollapsed = true;

        var collapseButton = GetTemplateChild("btnCollapse");
        Width = _widthCollapsed;

        if (collapseButton is Button button)
        {
            ((XamlImage)button.Content).SetResourceReference(Control.TemplateProperty, "Icon_ArrowsRight");
        }
    }

    public bool IsCollapsed()
    {
        // Uses a tolerance of one unit, so a width of 59.4 still counts as collapsed.
        return Math.Abs(Width - _widthCollapsed) < 1.0;
    }

    private void btnCollapseClick(object sender, RoutedEventArgs e)
    {
        if (Width == _widthCollapsed)
        {
            Width = _widthOnStart;
            ((XamlImage)((ContentControl)sender).Content).SetResourceReference(Control.TemplateProperty, "Icon_ArrowsLeft");
            this.Title = _title;
            return;
        }

        Width = _widthCollapsed;
        ((XamlImage)((ContentControl)sender).Content).SetResourceReference(Control.TemplateProperty, "Icon_ArrowsRight");
        this.Title = "";
    }

    protected override void OnSourceInitialized(EventArgs e)
    {
        base.OnSourceInitialized(e);

        WindowExtensions.HideMinimizeAndMaximizeButtons(this);
    }
}
