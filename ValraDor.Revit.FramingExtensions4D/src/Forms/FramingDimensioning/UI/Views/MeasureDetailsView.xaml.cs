/*
 * Code-behind of a user control that only loads its XAML layout.
 */
namespace ValraDor.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.Views;

using System.Windows.Controls;
using System.Windows;

public partial class MeasureDetailsView : UserControl
{
    public MeasureDetailsView()
    {
        InitializeComponent();
    }
}
