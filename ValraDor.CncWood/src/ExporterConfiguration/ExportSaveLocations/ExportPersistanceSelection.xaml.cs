/*
 * WPF user control code-behind that only builds its XAML-defined content when it is constructed.
 */
using System.Windows.Controls;

namespace ValraDor.CncWood.ExporterConfiguration.ExportSaveLocations
    {
    /// <summary>
    /// Логика взаимодействия для ExportPersistanceSelectionView.xaml
    /// </summary>
    public partial class ExportPersistanceSelection : UserControl
        {
        public ExportPersistanceSelection()
            {
            // Loads the markup; named child elements stay null until this runs.
            InitializeComponent();
            }
        }
    }
