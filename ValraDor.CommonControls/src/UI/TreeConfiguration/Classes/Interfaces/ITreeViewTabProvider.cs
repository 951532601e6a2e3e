namespace ValraDor.CommonControls.UI.TreeConfiguration.Classes.Interfaces
{
    /// <summary>One tab of a tree window's node; TAG names the DataTemplate that shows it.</summary>
    public interface ITreeViewTabProvider
    {
        string TAG { get; }

        string DisplayName { get; }

        bool IsVisible { get; }
    }
}
