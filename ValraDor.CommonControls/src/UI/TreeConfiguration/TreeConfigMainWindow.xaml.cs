using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Tallenex.Gui.Controls;
using ValraDor.CommonControls.UI.TreeConfiguration.Classes;
using ValraDor.CommonControls.UI.TreeConfiguration.Classes.Interfaces;

namespace ValraDor.CommonControls.UI.TreeConfiguration
{
    /// <summary>
    /// Settings window with a tree of nodes on the left and the selected node's tabs on the right.
    /// Each tab is shown by the DataTemplate whose resource key is the tab's TAG; the template
    /// dictionaries are merged into Resources by the caller.
    /// </summary>
    public partial class TreeConfigMainWindow : Window
    {
        private TreeWindowVM _vm;
        private TreeViewNodeProvider _currentNode;

        /// <param name="withMenu">Shows the menu that creates, renames and deletes configurations.</param>
        public TreeConfigMainWindow(bool withMenu = true)
        {
            InitializeComponent();
            MoreOptionsMenu.Visibility = withMenu ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>Data of the selected node.</summary>
        public object NodeData => _currentNode?.Data;

        public string HelpUrl { get; set; }

        /// <summary>Document of the Revit session the window edits for.</summary>
        public object DocHolder { get; set; }

        /// <summary>Shows the tree of the given configuration and selects its first visible node.</summary>
        public void BindCurrentConfig(TreeWindowVM vm)
        {
            _vm = vm;
            DataContext = vm;
            treeView.ItemsSource = vm.TreeNodes;
            SetActiveTabWithFirstVisibleNode();
        }

        /// <summary>Redraws the tree and the tabs, for example after their visibility changed.</summary>
        public void Refresh()
        {
            treeView.Items.Refresh();
            tc.Items.Refresh();
        }

        public void SetActiveTabWithFirstVisibleNode()
        {
            ShowNode(_vm?.TreeNodes.FirstOrDefault(x => x.IsVisible), null);
        }

        private void ShowNode(TreeViewNodeProvider node, ITreeViewTabProvider tab)
        {
            _currentNode = node;
            tc.ItemsSource = node?.TabsProvider;
            tc.SelectedItem = tab ?? node?.TabsProvider.FirstOrDefault(x => x.IsVisible);
        }

        private void OnTreeSelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (e.NewValue is TreeViewNodeProvider node)
                ShowNode(node, null);
            else if (e.NewValue is ITreeViewTabProvider tab)
                ShowNode(_vm.TreeNodes.FirstOrDefault(x => x.TabsProvider.Contains(tab)), tab);
        }

        private void OnOkClick(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }

        private void OnHelpClick(object sender, RoutedEventArgs e)
        {
            if (!string.IsNullOrEmpty(HelpUrl))
                HttpLinkLauncher.OpenLink(HelpUrl);
        }
    }

    /// <summary>Picks the DataTemplate whose resource key is the tab's TAG.</summary>
    public class TagTemplateSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            return item is ITreeViewTabProvider tab && tab.TAG != null && container is FrameworkElement element
                ? element.TryFindResource(tab.TAG) as DataTemplate
                : null;
        }
    }
}
