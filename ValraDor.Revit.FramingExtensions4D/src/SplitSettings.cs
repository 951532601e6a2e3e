namespace SplitExtentions
{
    /// <summary>Special layout of a part layer: how its parts are split.</summary>
    public class SplitSettings
    {
    }
}
