using ValraDor.CommonControls.UI.TreeConfiguration.Classes.Interfaces;
using ValraDor.Wpf.Extensions.Base;

namespace ValraDor.CommonControls.UI.TreeConfiguration.Classes
{
    /// <summary>
    /// A tab of the tree window: its caption, the object its template edits (Data), and two
    /// preview images, the inner one under the settings and the outer one beside them.
    /// </summary>
    public class TreeViewTabProviderBase : ViewModelBase, ITreeViewTabProvider
    {
        private string _tag;
        private string _displayName;
        private string _groupBoxDisplayName;
        private string _tabInnerImage;
        private string _tabOutterImage;
        private bool _tabOutterImageVisible = true;
        private object _data;
        private bool _isVisible = true;

        public string TAG { get => _tag; set => SetProperty(ref _tag, value); }

        public string DisplayName { get => _displayName; set => SetProperty(ref _displayName, value); }

        public string GroupBoxDisplayName { get => _groupBoxDisplayName; set => SetProperty(ref _groupBoxDisplayName, value); }

        public string TabInnerImage { get => _tabInnerImage; set => SetProperty(ref _tabInnerImage, value); }

        public string TabOutterImage { get => _tabOutterImage; set => SetProperty(ref _tabOutterImage, value); }

        public bool TabOutterImageVisible { get => _tabOutterImageVisible; set => SetProperty(ref _tabOutterImageVisible, value); }

        public object Data { get => _data; set => SetProperty(ref _data, value); }

        public bool IsVisible { get => _isVisible; set => SetProperty(ref _isVisible, value); }
    }
}
