/*
 * Code-behind of a user control that only loads its XAML layout.
 */
namespace ValraDor.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.Views;

using System.Windows.Controls;

public partial class GroupingView : UserControl
{
    public GroupingView()
    {
        InitializeComponent();
    }
}
