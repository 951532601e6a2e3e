/*
 * Code-behind of a user control that only loads its XAML, with nullable reference annotations
 * turned off.
 */
#nullable disable

namespace ValraDor.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.Views;

using System.Windows;
using System.Windows.Controls;

public partial class DimensionConfigurationView : UserControl
{
    public DimensionConfigurationView()
    {
        InitializeComponent();
    }
}
