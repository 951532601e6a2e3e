/*
 * Code-behind for a XAML view whose constructor only loads the view's markup.
 */
namespace ValraDor.CncWood.ExporterConfiguration.AdvancedSettingsSelection
{
    public partial class AdvancedConfigSelectionMainView
    {
        public AdvancedConfigSelectionMainView()
        {
            InitializeComponent();
        }
    }
}
