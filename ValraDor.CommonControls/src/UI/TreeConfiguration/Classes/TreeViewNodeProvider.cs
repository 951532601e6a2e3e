using ValraDor.CommonControls.UI.TreeConfiguration.Classes.Interfaces;
using ValraDor.Wpf.Extensions.Base;
using ValraDor.Wpf.Extensions.ObservableCollections;

namespace ValraDor.CommonControls.UI.TreeConfiguration.Classes
{
    /// <summary>
    /// One node of the tree window, with its icon and its tabs. Selecting the node shows its tabs;
    /// its Data is what the window gives as NodeData.
    /// </summary>
    public class TreeViewNodeProvider : ViewModelBase
    {
        private string _imageResourceName;
        private bool _isVisible = true;
        private ObservableCollectionEx<ITreeViewTabProvider> _verticalListViewItems;

        public TreeViewNodeProvider(string displayName, ObservableCollectionEx<ITreeViewTabProvider> tabsProvider, string tag)
        {
            DisplayName = displayName;
            TabsProvider = tabsProvider;
            TAG = tag;
        }

        public string DisplayName { get; }

        public string TAG { get; }

        public ObservableCollectionEx<ITreeViewTabProvider> TabsProvider { get; }

        public string ImageResourceName { get => _imageResourceName; set => SetProperty(ref _imageResourceName, value); }

        public object Data { get; set; }

        /// <summary>Settings that decide what the node shows, kept for its templates.</summary>
        public object VisibilitySettings { get; set; }

        public bool IsVisible { get => _isVisible; set => SetProperty(ref _isVisible, value); }

        /// <summary>The tabs listed under the node in the tree; empty until SetVerticalListViewItems.</summary>
        public ObservableCollectionEx<ITreeViewTabProvider> VerticalListViewItems
        {
            get => _verticalListViewItems;
            private set => SetProperty(ref _verticalListViewItems, value);
        }

        /// <summary>Lists the node's tabs under it in the tree, tabs added later included.</summary>
        public void SetVerticalListViewItems() => VerticalListViewItems = TabsProvider;
    }
}
