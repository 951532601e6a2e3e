namespace ValraDor.Revit.FramingExtensions4D.Frame.Layers
{
    /// <summary>What a layer of a host type is framed or covered with.</summary>
    public enum FrameLayerType
    {
        Frame,
        SecondaryFrame,
        Nailer,
        Siding,
        VerticalSiding,
        WoodLog,
        Batting,
        Paneling,
        Sheathing
    }

    public static class FrameLayerTypeUtils
    {
        public static bool IsSheathing(FrameLayerType layerType) => layerType == FrameLayerType.Sheathing;
    }
}
