/*
 * Dialog window that hands back the connection layout picked in its list box through
 * SelectedLayout.
 */
using System.Windows;
using System.Windows.Controls;
using ValraDor.Revit.FramingExtensions4D.Classes.Joins.CustomFramingJoins.Model;

namespace ValraDor.Revit.FramingExtensions4D.Classes.Joins.CustomFramingJoins.View;

public partial class CopyLayout: Window
{
    public CopyLayout()
    {
        InitializeComponent();
    }

    public CustomConnectionBaseBase SelectedLayout { get; private set; }

    private void CloseWindow(object sender, RoutedEventArgs e)
    {
        // With no matching selection SelectedLayout keeps its prior value, yet DialogResult is
        // still true, so a true result alone does not mean a layout was chosen.
        if (ConfigurationsListBox.SelectedItem is CustomConnectionBaseBase selectedItem)
        {
            SelectedLayout = selectedItem;
        }
        DialogResult = true;
        Close();
    }
}
