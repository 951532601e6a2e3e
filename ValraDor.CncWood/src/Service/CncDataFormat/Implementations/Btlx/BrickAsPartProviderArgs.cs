using ValraDor.CncWood.Service.Frame.LayeredFrame.Parsed;
using ValraDor.GeometryAnalyzer.GeometryParsers.BrickParsers;

namespace ValraDor.CncWood.Service.CncDataFormat.Implementations.Btlx
{
    /// <summary>
    /// Inputs for exporting one brick as a part, with its host and layer.
    /// </summary>
    public class BrickAsPartProviderArgs
    {
        public IParsedHost Frame { get; set; }
        public IParsedLayer Layer { get; set; }
        public IParsedBrick Brick { get; set; }

        public BrickAsPartProviderArgs(IParsedHost frame, IParsedLayer layer, IParsedBrick brick)
        {
            Frame = frame;
            Layer = layer;
            Brick = brick;
        }
    }

    public interface IBrickAsPartProvider
    {
        BTLxXml.PartType Provide(BrickAsPartProviderArgs item);
    }

    /// <summary>Collects the BTLx processings (cuts) of the exported parts.</summary>
    public class BtlxCutsManager
    {
    }
}
