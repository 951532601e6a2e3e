/*
 * Converts one sheet layer's trimming contours into groups of CurveAndLayers, one list of groups
 * per trimming position. Each curve is projected onto the layer plane and tagged with the layer
 * and paneling layer it came from. The public Convert checks each position's contours and, where
 * they hold curves, calls the private Convert to replace the matching list property. Positions
 * with no curves keep their current list, which is empty unless it was set earlier. CurveAndLayers
 * holds one trim curve and its layers, reports a depth that can fall back to the summed thickness
 * of its paneling layers, and can gather those layers' sheets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using ValraDor.CncWood.ExporterConfiguration;
using ValraDor.CncWood.Service.CncDataFormat;
using ValraDor.CncWood.Service.Frame.LayeredFrame.Parsed;
using ValraDor.Geometry.Extensions;
using ValraDor.GeometryAnalyzer.GeometryParsers.PartParsers;
using ValraDor.Revit.FramingExtensions4D.Classes.CNC.ExportConfig;
using ValraDor.Revit.UnitUtilities;
using ValraDor.Utilities;

namespace ValraDor.CncWood.BuisnessLogic.CncDataFormat.Implementations.WupMachine
{
    public class SheetLayersCombinedTrimmingInfo
    {
        /// <summary>
        /// The identifier is generated once, when the instance is constructed, and the private
        /// setter means only this class can change it.
        /// </summary>
        public string GUID { get; private set; } = Guid.NewGuid().ToString();

        public ParsedLayerPaneling PanelingLayer { get; set; }
        public HostLayer Layer { get; set; }
        public LayerType LayerType { get; set; }
        public Plane LayerPlane { get; set; }
        public FrameAnalyzerConfiguration Configuration { get; set; }
        public SheetingTrimmingConfig LayerConfiguration { get; set; }

        /// <summary>
        /// Each entry of the outer list is one contour group, converted from one inner list of the
        /// source, with its curves kept in source order.
        /// </summary>
        public List<List<CurveAndLayers>> BottomSideCurves { get; set; } = new List<List<CurveAndLayers>>();
        public List<List<CurveAndLayers>> TopSideCurves { get; set; } = new List<List<CurveAndLayers>>();
        public List<List<CurveAndLayers>> LeftSidesCurves { get; set; } = new List<List<CurveAndLayers>>();
        public List<List<CurveAndLayers>> RightSidesCurves { get; set; } = new List<List<CurveAndLayers>>();
        public List<List<CurveAndLayers>> InnerSideLoopsCurves { get; set; } = new List<List<CurveAndLayers>>();
        public List<List<CurveAndLayers>> InnerLoopsCurves { get; set; } = new List<List<CurveAndLayers>>();
        public List<List<CurveAndLayers>> RoundLoopsCurves { get; set; } = new List<List<CurveAndLayers>>();

        public List<List<CurveAndLayers>> InternalCurves { get; set; } = new List<List<CurveAndLayers>>();

        public void Convert(SheetLayerTrimmingCurve layerTrimCurves)
        {
            // For LEFT, RIGHT, TOP, BOTTOM and INTERNAL, only the first group is tested, so later
            // groups at these positions are converted only when the first group holds curves.
            if (!layerTrimCurves.ContourCurves[SheetingTrimmingPosition.LEFT][0].IsNullOrEmptyIList())
            {
                LeftSidesCurves = Convert(SheetingTrimmingPosition.LEFT, layerTrimCurves);
            }

            if (!layerTrimCurves.ContourCurves[SheetingTrimmingPosition.RIGHT][0].IsNullOrEmptyIList())
            {
                RightSidesCurves = Convert(SheetingTrimmingPosition.RIGHT, layerTrimCurves);
            }

            if (!layerTrimCurves.ContourCurves[SheetingTrimmingPosition.TOP][0].IsNullOrEmptyIList())
            {
                BottomSideCurves = Convert(SheetingTrimmingPosition.TOP, layerTrimCurves);
            }

            if (!layerTrimCurves.ContourCurves[SheetingTrimmingPosition.BOTTOM][0].IsNullOrEmptyIList())
            {
                TopSideCurves = Convert(SheetingTrimmingPosition.BOTTOM, layerTrimCurves);
            }

            // The loop positions differ: they are converted when any of their groups holds curves,
            // even if the first group is empty.
            if (layerTrimCurves.ContourCurves[SheetingTrimmingPosition.INNER_SIDE_LOOP].Any(loop => !loop.IsNullOrEmptyIList()))
            {
                InnerSideLoopsCurves = Convert(SheetingTrimmingPosition.INNER_SIDE_LOOP, layerTrimCurves);
            }

            if (layerTrimCurves.ContourCurves[SheetingTrimmingPosition.INNER_LOOP].Any(loop => !loop.IsNullOrEmptyIList()))
            {
                InnerLoopsCurves = Convert(SheetingTrimmingPosition.INNER_LOOP, layerTrimCurves);
            }

            if (layerTrimCurves.ContourCurves[SheetingTrimmingPosition.ROUND_LOOP].Any(loop => !loop.IsNullOrEmptyIList()))
            {
                RoundLoopsCurves = Convert(SheetingTrimmingPosition.ROUND_LOOP, layerTrimCurves);
            }
            
            if (!layerTrimCurves.ContourCurves[SheetingTrimmingPosition.INTERNAL][0].IsNullOrEmptyIList())
            {
                InternalCurves = Convert(SheetingTrimmingPosition.INTERNAL, layerTrimCurves);
            }
        }

        /// <summary>
        /// Builds one inner list for each non-empty source group and skips null or empty groups, so
        /// outer indices can shift relative to the source. For example, source groups [[a,b], [],
        /// [c]] give [[A,B], [C]], where A, B and C wrap the projected copies of a, b and c.
        /// </summary>
        private List<List<CurveAndLayers>> Convert(SheetingTrimmingPosition trimCurvesCat, SheetLayerTrimmingCurve layerTrimCurves)
        {
            var curvesInner = new List<List<CurveAndLayers>>();

            try
            {
                var planeLayer = layerTrimCurves.LayerPlane;
                foreach (var curves in layerTrimCurves.ContourCurves[trimCurvesCat])
                {
                    if (curves.IsNullOrEmptyIList())
                    {
                        continue;
                    }

                    var trimCurves = new List<CurveAndLayers>();
                    foreach (var curve in curves)
                    {
                        var curveAndLayers = new CurveAndLayers();
                        // Each curve gets exactly one host layer and one paneling layer here, so
                        // its computed Depth is that single paneling layer's thickness.
                        curveAndLayers.Layers.Add(layerTrimCurves.Layer);
                        curveAndLayers.PanelingLayers.Add(layerTrimCurves.PanelingLayer);
                        // The stored curve is the copy projected onto the layer plane.
                        curveAndLayers.TrimCurve = planeLayer.Project(curve.Clone());
                        trimCurves.Add(curveAndLayers);
                    }

                    if (!trimCurves.IsNullOrEmptyIList())
                    {
                        curvesInner.Add(trimCurves);
                    }
                }
            }
            catch
            {
            }

            return curvesInner;
        }
    }

    public class CurveAndLayers
    {
        /// <summary>
        /// A stored value equal to zero is treated as unset, and the Depth getter then computes the
        /// depth instead.
        /// </summary>
        private double _depth;

        public Curve TrimCurve { get; set; }

        /// <summary>
        /// Returns the stored depth unless IsDoublesEqual finds it equal to zero; otherwise it sums
        /// GetThickness over PanelingLayers. For example, thicknesses 12 and 15 give 27, and an
        /// empty list gives 0. Setting Depth to 0 brings back the computed sum.
        /// </summary>
        public double Depth
        {
            get
            {
                if (!_depth.IsDoublesEqual(0))
                {
                    return _depth;
                }

                var depth = 0d;
                foreach (var paneling in PanelingLayers)
                {
                    depth += paneling.GetThickness();
                }
                return depth;
            }

            set
            {
                _depth = value;
            }
        }

        public List<HostLayer> Layers { get; set; } = new List<HostLayer>();
        public List<IParsedLayer> PanelingLayers { get; set; } = new List<IParsedLayer>();
        public List<Curve> CombinedCurves { get; set; } = new List<Curve>();
        /// <summary>
        /// Gathers sheets only from entries that are ParsedLayerPaneling and have a non-empty
        /// Sheets list, keeping paneling-layer order. Other IParsedLayer types add nothing, and a
        /// layer listed twice adds its sheets twice.
        /// </summary>
        public List<IParsedSheat> GetAllSheats()
        {
            var result = new List<IParsedSheat>();

            try
            {
                foreach (var layer in PanelingLayers)
                {
                    if (layer is ParsedLayerPaneling pL && !pL.Sheets.IsNullOrEmptyIList())
                    {
                        result.AddRange(pL.Sheets);
                    }
                }
            }
            catch (Exception)
            {
            }

            return result;
        }
    }
}
