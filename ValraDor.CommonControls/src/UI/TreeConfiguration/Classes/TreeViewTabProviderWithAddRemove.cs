using System.Windows.Input;
using ValraDor.Wpf.Extensions.Base;
using ValraDor.Wpf.Extensions.EventsHandlers.WeakAction;

namespace ValraDor.CommonControls.UI.TreeConfiguration.Classes
{
    /// <summary>
    /// A tab with + and − buttons: their commands hand this tab to the add or remove action. A
    /// missing action, or a can-add/can-remove function that says no, disables its button.
    /// </summary>
    public class TreeViewTabProviderWithAddRemove : TreeViewTabProviderBase
    {
        public TreeViewTabProviderWithAddRemove(WeakAction<TreeViewTabProviderWithAddRemove> addTabAction,
            WeakAction<TreeViewTabProviderWithAddRemove> removeTabAction,
            WeakFunc<bool> canAddTab = null, WeakFunc<bool> canRemoveTab = null)
        {
            AddTabCommand = new RelayCommand(_ => addTabAction.Execute(this), _ => addTabAction != null && (canAddTab?.Execute() ?? true));
            RemoveTabCommand = new RelayCommand(_ => removeTabAction.Execute(this), _ => removeTabAction != null && (canRemoveTab?.Execute() ?? true));
        }

        public ICommand AddTabCommand { get; }

        public ICommand RemoveTabCommand { get; }
    }
}
