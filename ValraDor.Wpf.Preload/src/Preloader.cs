namespace ValraDor.Wpf.Preload;

/// <summary>
/// Consolidates the preload of any assembly that uses Wpf
/// </summary>
public static class Preloader
{
    /// <summary>
    /// Call early at startup; constructing one type from each library forces its assembly to load
    /// now rather than on first use.
    /// </summary>
    public static void Load()
    {
        // Instances are discarded; only the side effect of loading each assembly matters.
        _ = new Extensions.WpfStylesPreload();
        _ = new Styles.WpfStylesPreload();
        _ = new Controls.Preload();
        _ = new Common.Preload();
        _ = new Ac.WpfControls.IntegerUpDown();
        _ = new TreeListViewControl.TreeListViewCustom.TextChangedBehavior();
        _ = new HelpWindow.ToolTipModlessWindow.HelpItem();
        _ = new Microsoft.Xaml.Behaviors.Media.PlaySoundAction();
    }
}
