using ValraDor.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.Base;

namespace ValraDor.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.ViewModels;

/// <summary>Model of the collapsible tool window that runs the dimensioning.</summary>
public class AsyncMainViewModel : ViewModelBaseForDetails
{
}

/// <summary>Model of the dialog that picks a dimension configuration.</summary>
public class ConfigurationSelectionMainViewModel : ViewModelBaseForDetails
{
}

/// <summary>Model of the dialog with the settings of a dimension configuration.</summary>
public class ConfigurationSettingsMainViewModel : ViewModelBaseForDetails
{
}

/// <summary>Model of the dimension configuration dialog; its view loads it once the window is shown.</summary>
public class DimensionConfigurationMainViewModel : ViewModelBaseForDetails
{
    private bool _isLoaded;

    public bool IsLoaded { get => _isLoaded; private set => SetProperty(ref _isLoaded, value); }

    public void Load() => IsLoaded = true;
}
