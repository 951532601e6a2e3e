/*
 * Code-behind for a WPF UserControl whose constructor only builds its XAML-defined content.
 */
using System.Windows;
using System.Windows.Controls;

namespace ValraDor.CncWood.ExporterConfiguration.AdvancedSettingsSelection
{
    public partial class AdvancedConfigSelectionView: UserControl
    {
        public AdvancedConfigSelectionView()
        {
            // Loads the compiled markup; without this call the control would show no content.
            InitializeComponent();
        }
    }
}
