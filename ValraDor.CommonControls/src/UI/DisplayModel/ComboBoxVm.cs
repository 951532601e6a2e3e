using System.Collections.ObjectModel;
using ValraDor.Common.Model;
using ValraDor.Wpf.Extensions.Base;

namespace ValraDor.CommonControls.UI.DisplayModel
{
    /// <summary>
    /// A combo box's items and its chosen value. Bind ItemsSource to AvailableItems, with
    /// DisplayMemberPath Caption, SelectedValuePath Value and SelectedValue to CurrentItem.
    /// </summary>
    public class ComboBoxVm<T> : ViewModelBase
    {
        private ObservableCollection<DisplayModel<T>> _availableItems;
        private T _currentItem;

        public ObservableCollection<DisplayModel<T>> AvailableItems
        {
            get => _availableItems;
            protected set => SetProperty(ref _availableItems, value);
        }

        public virtual T CurrentItem
        {
            get => _currentItem;
            set => SetProperty(ref _currentItem, value);
        }
    }
}
