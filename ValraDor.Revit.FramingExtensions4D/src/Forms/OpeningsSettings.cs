/*
 * Holds private defaults for a current tree node and tab, set to "Main" and "InView".
 */
using ValraDor.Wpf.Extensions.ObservableCollections;

namespace ValraDor.Revit.FramingExtensions4D.Forms
{
    public class OpeningsSettings
    {
        private string CurrentNode= "Main";
        private string CurrentTab = "InView";
        public OpeningsSettings()
        {

        }

    }
}
