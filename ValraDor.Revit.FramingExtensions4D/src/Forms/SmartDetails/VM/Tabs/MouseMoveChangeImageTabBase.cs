using ValraDor.CommonControls.UI.TreeConfiguration.Classes;
using ValraDor.Wpf.Extensions.EventsHandlers.WeakAction;

namespace ValraDor.Revit.FramingExtensions4D.Forms.SmartDetails.VM.Tabs
{
    /// <summary>
    /// A Smart Details tab with + and − buttons and a preview image; the callbacks are held weakly
    /// by the add/remove tab.
    /// </summary>
    public class MouseMoveChangeImageTabBase : TreeViewTabProviderWithAddRemove
    {
        public MouseMoveChangeImageTabBase(WeakAction<TreeViewTabProviderWithAddRemove> addTabAction, WeakAction<TreeViewTabProviderWithAddRemove> removeTabAction,
            WeakFunc<bool> canAddTab, WeakFunc<bool> canRemoveTab)
            : base(addTabAction, removeTabAction, canAddTab, canRemoveTab)
        {
        }
    }
}
