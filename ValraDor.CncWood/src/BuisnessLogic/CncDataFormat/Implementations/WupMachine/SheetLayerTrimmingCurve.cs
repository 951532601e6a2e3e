using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using ValraDor.CncWood.ExporterConfiguration;
using ValraDor.CncWood.Service.CncDataFormat;
using ValraDor.CncWood.Service.Frame.LayeredFrame.Parsed;
using ValraDor.Revit.FramingExtensions4D.Classes.CNC.ExportConfig;

namespace ValraDor.CncWood.BuisnessLogic.CncDataFormat.Implementations.WupMachine
{
    /// <summary>
    /// The trimming curves of one sheathing layer by position. Every position starts with one empty
    /// set at index 0, which holds a side's curves; loops are added as further sets.
    /// </summary>
    public class SheetLayerTrimmingCurve
    {
        public ParsedLayerPaneling PanelingLayer { get; set; }
        public HostLayer Layer { get; set; }
        public Plane LayerPlane { get; set; }
        public FrameAnalyzerConfiguration LayerConfiguration { get; set; }
        public LayerType LayerType { get; set; }

        public Dictionary<SheetingTrimmingPosition, List<List<Curve>>> ContourCurves { get; } =
            Enum.GetValues(typeof(SheetingTrimmingPosition)).Cast<SheetingTrimmingPosition>().Distinct()
                .ToDictionary(p => p, p => new List<List<Curve>> { new List<Curve>() });

        /// <summary>No position holds a curve.</summary>
        public bool IsEmpty => ContourCurves.Values.All(sets => sets.All(set => set.Count == 0));
    }
}
