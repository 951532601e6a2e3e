/*
 * Generic fluent builder that creates a tab of type T and overwrites its tag, captions and image
 * settings with the values collected by its Set methods. Each setter returns the builder. Build
 * can be called repeatedly, and each call creates a new instance.
 */
using System;

namespace ValraDor.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Cnc;

public class TreeConfigTabBuilder<T>
    where T : MouseMoveChangeImageTabBase
{
    private string _tagName;
    private string _displayName;
    /// <summary>
    /// Defaults to the CNC image folder and the CNC_Mark_Tab image when the setters are not called.
    /// </summary>
    private string _baseImagePath = @"pack://application:,,,/ValraDor.Revit.FramingExtensions4D;component\Forms\PartConfiguration\Resources\Images\Tabs\CNC\";
    private string _baseImageName = "CNC_Mark_Tab";
    private bool _tabOutterImageVisible;
    private string _groupBoxDisplayName;
    private object _dataContext;

    public TreeConfigTabBuilder<T> SetTagName(string tagName)
    {
        _tagName = tagName;
        return this;
    }

    public TreeConfigTabBuilder<T> SetDisplayName(string displayName)
    {
        _displayName = displayName;
        return this;
    }

    public TreeConfigTabBuilder<T> SetBaseImagePath(string baseImagePath)
    {
        _baseImagePath = baseImagePath;
        return this;
    }

    public TreeConfigTabBuilder<T> SetBaseImageName(string baseImageName)
    {
        _baseImageName = baseImageName;
        return this;
    }

    public TreeConfigTabBuilder<T> SetTabOutterImageVisible(bool tabOutterImageVisible)
    {
        _tabOutterImageVisible = tabOutterImageVisible;
        return this;
    }

    public TreeConfigTabBuilder<T> SetGroupBoxDisplayName(string groupBoxDisplayName)
    {
        _groupBoxDisplayName = groupBoxDisplayName;
        return this;
    }

    public TreeConfigTabBuilder<T> SetDataContext(object dataContext)
    {
        _dataContext = dataContext;
        return this;
    }

    public T Build()
    {
        // Runs T's public parameterless constructor, so T must have one. Values set by the tab's
        // constructor are then replaced, including by null for a tag or caption that was never
        // set.
        var tab = Activator.CreateInstance<T>();
        tab.TAG = _tagName;
        tab.DisplayName = _displayName;
        tab.BaseImagePath = _baseImagePath;
        tab.BaseImageName = _baseImageName;
        tab.TabOutterImageVisible = _tabOutterImageVisible;
        tab.GroupBoxDisplayName = _groupBoxDisplayName;
        tab.SetDefaultImages();

        // Data is assigned only when a context was given, so a null context keeps whatever T's
        // constructor left there.
        if (_dataContext != null)
        {
            tab.Data = _dataContext;
        }

        return tab;
    }
}
