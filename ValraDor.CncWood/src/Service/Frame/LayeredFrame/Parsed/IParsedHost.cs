using System.Collections.Generic;
using ValraDor.Geometry.Models;

namespace ValraDor.CncWood.Service.Frame.LayeredFrame.Parsed
{
    /// <summary>A wall or floor parsed for export: its frame, directions, bounding planes and layers.</summary>
    public interface IParsedHost
    {
        ICncFrame Frame { get; }
        FrameVectors FrameVectors { get; }
        BoundingPlanes BP { get; }
        IEnumerable<IParsedLayer> ParsedLayers { get; }
        /// <summary>The host is exported turned over, back face up.</summary>
        bool ExportFlipped { get; }
    }

    public class ParsedHost : IParsedHost
    {
        public ICncFrame Frame { get; set; }
        public FrameVectors FrameVectors { get; set; }
        public BoundingPlanes BP { get; set; }
        public List<IParsedLayer> ParsedLayers { get; set; } = new List<IParsedLayer>();
        IEnumerable<IParsedLayer> IParsedHost.ParsedLayers => ParsedLayers;
        public bool ExportFlipped { get; set; }
    }
}
