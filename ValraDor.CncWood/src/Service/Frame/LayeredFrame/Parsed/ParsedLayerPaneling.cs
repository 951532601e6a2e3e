using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using ValraDor.GeometryAnalyzer.GeometryParsers.PartParsers;

namespace ValraDor.CncWood.Service.Frame.LayeredFrame.Parsed
{
    /// <summary>A parsed sheathing (paneling) layer: its compound layers, outline and sheets.</summary>
    public class ParsedLayerPaneling : IParsedLayer
    {
        public List<PanelingLayerInfo> Layers { get; set; } = new List<PanelingLayerInfo>();
        public LayerProfileContour LayerMainContour { get; set; }
        public List<IParsedSheat> Sheets { get; set; } = new List<IParsedSheat>();

        public PanelingLayerInfo FirstLayer() => Layers.First();

        public double GetThickness() => Layers.Sum(l => l.Thickness);

        public bool IsExteriorFromCore() => FirstLayer().IsExteriorFromCore;

        /// <summary>The part elements of the layer's sheets.</summary>
        public List<Element> LayerParts() => Sheets.Select(s => s.E).ToList();
    }

    /// <summary>One compound-structure layer of a paneling layer; thickness in feet.</summary>
    public class PanelingLayerInfo
    {
        /// <summary>The plane the layer's curves are parsed in.</summary>
        public Plane CurvesParsingPlane { get; set; }
        public int SheathinIndexFromCore { get; set; }
        public bool IsExteriorFromCore { get; set; }
        public double Thickness { get; set; }
    }
}
