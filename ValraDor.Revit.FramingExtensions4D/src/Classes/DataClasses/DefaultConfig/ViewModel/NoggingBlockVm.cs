namespace ValraDor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.ViewModel.Noggings
{
    /// <summary>The rules of one nogging block; blocks are counted from 0.</summary>
    public class NoggingBlockVm : RuleParameterExtendedProviderBase
    {
        public int Index { get; set; }

        /// <summary>" 2", " 3", ... for the blocks after the first; the first block gets none.</summary>
        public string GetIndexString() => Index > 0 ? " " + (Index + 1) : "";
    }
}
