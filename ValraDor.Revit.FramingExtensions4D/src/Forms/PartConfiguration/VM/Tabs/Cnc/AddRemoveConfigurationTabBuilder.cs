/*
 * Fluent builder that collects the settings of one add/remove configuration tab and turns them
 * into a TreeViewTabProviderWithAddRemove. Callers start with InitNew, chain the Set methods in
 * any order, and finish with Build. Each setter stores its value and returns the same builder.
 * Build does not reset the fields, so one instance can be reused for several tabs, and each tab
 * gets whatever was set last.
 */
using Ac.Mui;
using ValraDor.CommonControls.UI.TreeConfiguration.Classes;
using ValraDor.CommonControls.UI.TreeConfiguration.Classes.Interfaces;
using ValraDor.Wpf.Extensions.EventsHandlers.WeakAction;

namespace ValraDor.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Cnc;

public class AddRemoveConfigurationTabBuilder
{
    private string _tagName;
    private string _displayName;
    private bool _tabOutterImageVisible;
    private string _groupBoxDisplayName;
    private WeakAction<TreeViewTabProviderWithAddRemove> _addTabAction;
    private WeakAction<TreeViewTabProviderWithAddRemove> _removeTabAction;
    private object _dataContext;
    /// <summary>
    /// Default inner image, a WPF pack URI into this assembly's resources, used whenever
    /// SetTabInnerImage is not called.
    /// </summary>
    private string _tabInnerImage = @"pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\Forms\PartConfiguration\Resources\Images\Tabs\CNC\SidingNailing_Tab_2D.png";

    public static AddRemoveConfigurationTabBuilder InitNew()
    {
        return new AddRemoveConfigurationTabBuilder();
    }

    public AddRemoveConfigurationTabBuilder SetTagName(string tagName)
    {
        _tagName = tagName;
        return this;
    }

    public AddRemoveConfigurationTabBuilder SetDisplayName(string displayName)
    {
        _displayName = displayName;
        return this;
    }

    public AddRemoveConfigurationTabBuilder SetTabInnerImage(string tabInnerImage)
    {
        _tabInnerImage = tabInnerImage;
        return this;
    }

    public AddRemoveConfigurationTabBuilder SetAddTabAction(WeakAction<TreeViewTabProviderWithAddRemove> action)
    {
        _addTabAction = action;
        return this;
    }

    public AddRemoveConfigurationTabBuilder SetRemoveTabAction(WeakAction<TreeViewTabProviderWithAddRemove> action)
    {
        _removeTabAction = action;
        return this;
    }

    public AddRemoveConfigurationTabBuilder SetDataContext(object dataContext)
    {
        _dataContext = dataContext;
        return this;
    }

    /// <summary>
    /// Passes the add and remove actions to the provider's constructor and copies the other fields
    /// into its properties, creating a new provider on every call.
    /// </summary>
    public TreeViewTabProviderWithAddRemove Build()
    {
        return new TreeViewTabProviderWithAddRemove(_addTabAction, _removeTabAction)
        {
            TAG = _tagName,
            DisplayName = _displayName,
            TabInnerImage = _tabInnerImage,
            TabOutterImageVisible = _tabOutterImageVisible,
            GroupBoxDisplayName = _groupBoxDisplayName,
            Data = _dataContext
        };
    }
}
