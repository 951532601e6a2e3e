namespace ValraDor.CncWood.Service.Frame.LayeredFrame.Parsed
{
    /// <summary>One parsed layer of a host.</summary>
    public interface IParsedLayer
    {
        /// <summary>The layer's thickness in feet.</summary>
        double GetThickness();

        /// <summary>The layer lies on the exterior side of the core.</summary>
        bool IsExteriorFromCore();
    }

    /// <summary>A parsed framing (core) layer, with the outline of its frame.</summary>
    public interface IParsedFramingLayer : IParsedLayer
    {
        LayerProfileContour ProfileContour { get; }
    }

    public class ParsedLayerFraming : IParsedFramingLayer
    {
        public LayerProfileContour ProfileContour { get; set; }
        public double Thickness { get; set; }

        public double GetThickness() => Thickness;

        public bool IsExteriorFromCore() => false;
    }
}
