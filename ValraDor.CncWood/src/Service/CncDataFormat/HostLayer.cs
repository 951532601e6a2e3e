using System.Collections.Generic;
using ValraDor.CncWood.Service.Frame.LayeredFrame.Parsed;
using ValraDor.GeometryAnalyzer.Models;

namespace ValraDor.CncWood.Service.CncDataFormat
{
    /// <summary>One layer of an exported host: its parsed layer, the cuts in it and the CNC operations collected for it.</summary>
    public class HostLayer
    {
        public HostLayer(IParsedLayer parsedLayer)
        {
            ParsedLayer = parsedLayer;
        }

        public IParsedLayer ParsedLayer { get; }
        public bool IsExteriorFromCore => ParsedLayer.IsExteriorFromCore();
        public List<CutInfo> HostedCuts { get; } = new List<CutInfo>();
        public List<ComponentOperation> Operations { get; } = new List<ComponentOperation>();
    }
}
