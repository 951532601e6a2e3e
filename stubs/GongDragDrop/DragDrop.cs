// Stand-in for gong-wpf-dragdrop (GongSolutions.Wpf.DragDrop), not served by the registry: the
// IsDragSource and IsDropTarget attached properties, which let the user reorder the items of an
// ItemsControl bound to a list by dragging one onto another.
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace GongSolutions.Wpf.DragDrop
{
    public static class DragDrop
    {
        private const string DataFormat = "GongSolutions.Wpf.DragDrop.Item";

        public static readonly DependencyProperty IsDragSourceProperty = DependencyProperty.RegisterAttached(
            "IsDragSource", typeof(bool), typeof(DragDrop), new PropertyMetadata(false, OnIsDragSourceChanged));

        public static readonly DependencyProperty IsDropTargetProperty = DependencyProperty.RegisterAttached(
            "IsDropTarget", typeof(bool), typeof(DragDrop), new PropertyMetadata(false, OnIsDropTargetChanged));

        public static void SetIsDragSource(UIElement element, bool value) => element.SetValue(IsDragSourceProperty, value);

        public static void SetIsDropTarget(UIElement element, bool value) => element.SetValue(IsDropTargetProperty, value);

        private static void OnIsDragSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is not ItemsControl itemsControl)
                return;

            if ((bool)e.NewValue)
                itemsControl.PreviewMouseMove += OnPreviewMouseMove;
            else
                itemsControl.PreviewMouseMove -= OnPreviewMouseMove;
        }

        private static void OnIsDropTargetChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is not ItemsControl itemsControl)
                return;

            itemsControl.AllowDrop = (bool)e.NewValue;
            if ((bool)e.NewValue)
                itemsControl.Drop += OnDrop;
            else
                itemsControl.Drop -= OnDrop;
        }

        private static void OnPreviewMouseMove(object sender, MouseEventArgs e)
        {
            var itemsControl = (ItemsControl)sender;
            // This stub starts the drag on any move with the left button down. gong-wpf-dragdrop
            // first waits for the pointer to pass the system's minimum drag distance.
            if (e.LeftButton != MouseButtonState.Pressed)
                return;

            var item = ItemAt(itemsControl, e.OriginalSource as DependencyObject);
            if (item != null)
                System.Windows.DragDrop.DoDragDrop(itemsControl, new DataObject(DataFormat, item), DragDropEffects.Move);
        }

        /// <summary>Moves the dragged item to the place of the item it is dropped on, or to the end.</summary>
        private static void OnDrop(object sender, DragEventArgs e)
        {
            var itemsControl = (ItemsControl)sender;
            var item = e.Data.GetData(DataFormat);
            if (item == null || itemsControl.ItemsSource is not IList list || !list.Contains(item))
                return;

            var target = ItemAt(itemsControl, e.OriginalSource as DependencyObject);
            // The item takes the target's own index. gong-wpf-dragdrop's default handler instead
            // chooses before or after the target from the pointer's position within that item.
            int index = target == null ? list.Count - 1 : list.IndexOf(target);
            list.Remove(item);
            list.Insert(index, item);
            e.Handled = true;
        }

        private static object ItemAt(ItemsControl itemsControl, DependencyObject element)
        {
            while (element != null && element != itemsControl)
            {
                var item = itemsControl.ItemContainerGenerator.ItemFromContainer(element);
                if (item != DependencyProperty.UnsetValue)
                    return item;

                element = element is Visual ? VisualTreeHelper.GetParent(element) : LogicalTreeHelper.GetParent(element);
            }

            return null;
        }
    }
}
