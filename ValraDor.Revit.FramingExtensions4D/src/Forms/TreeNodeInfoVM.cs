/*
 * Plain data holder for a tree node's display name, image, preview image, tag and visibility. The
 * constructor sets all of them except visibility, which starts true.
 */
namespace ValraDor.Revit.FramingExtensions4D.Forms
{
    public class TreeNodeInfoVM
    {
        public string PreviewResourceImage
        {
            get { return _previewResourceImage; }
            set { _previewResourceImage = value; }
        }

        private string _previewResourceImage;

        public bool IsVisible { get => _isVisible; set => _isVisible = value; }

        private bool _isVisible = true;
        /// <summary>
        /// The arguments are stored as given, with no checks.
        /// </summary>
        public TreeNodeInfoVM(string name, string imageResource, string tag, string previewImageResource)
        {
            _displayName = name;
            _resourceImage = imageResource;
            _previewResourceImage = previewImageResource;
            TAG = tag;
        }

        public string DisplayName { get => _displayName; set => _displayName = value; }
        public string ResourceImage { get => _resourceImage; set => _resourceImage = value; }

        /// <summary>
        /// TAG is a public field, not a property, so WPF data binding cannot target it.
        /// </summary>
        public string TAG = "";
        private string _displayName;
        private string _resourceImage;
    }
}
