using ValraDor.Wpf.Extensions.ObservableCollections;

namespace ValraDor.CommonControls.UI.TreeConfiguration.Classes
{
    /// <summary>The tree of a TreeConfigMainWindow, built over one settings object.</summary>
    public class TreeWindowVM
    {
        public TreeWindowVM(object settings)
        {
            Settings = settings;
        }

        public object Settings { get; }

        public ObservableCollectionEx<TreeViewNodeProvider> TreeNodes { get; } = new ObservableCollectionEx<TreeViewNodeProvider>();
    }
}
