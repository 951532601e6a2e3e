/*
 * Tab that sets only its tag and caption from its constructor arguments.
 */
using ValraDor.CommonControls.UI.TreeConfiguration.Classes;

namespace ValraDor.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs
{
    public class TreeWindowTab : TreeViewTabProviderBase
    {
        public TreeWindowTab(string displayName, string tag)
        {
            TAG = tag;
            DisplayName = displayName;
        }
    }
}
