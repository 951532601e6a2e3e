/*
 * Builds CNC trimming curves for the sheathing (paneling) layers of a parsed framed host, then
 * orients them to match the trimming settings. CollectTrimCurvesForAllLayers reads each paneling
 * layer's main contour and sorts its curves into SheetingTrimmingPosition slots. When asked, it
 * also calls GetFreeInternalEdges to add part edges on each side that no contour or framing
 * profile already covers. Results are kept in a per-instance cache keyed by layer type and host
 * element. OrderCurvesByTrimDirectionConfiguration takes such a list and reverses the slots whose
 * setting asks for horizontal trimming, changing the same objects that the cache holds.
 */
using ValraDor.CncWood.ExporterConfiguration;
using ValraDor.CncWood.Service.CncDataFormat;
using ValraDor.CncWood.Service.Frame.LayeredFrame.Parsed;
using ValraDor.CollectionExtensions;
using ValraDor.ElementExtentions;
using ValraDor.Geometry;
using ValraDor.Geometry.Extensions;
using ValraDor.Geometry.Models;
using ValraDor.GeometryAnalyzer.Analyzers;
using ValraDor.GeometryAnalyzer.GeometryParsers.BeamParsers.Interfaces;
using ValraDor.Revit.FramingExtensions4D.Classes.CNC.ExportConfig;
using ValraDor.Revit.FramingExtensions4D.Classes.Parts.PartAnalysis.PartAndFrame;
using ValraDor.Utilities;
using Autodesk.Revit.DB;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ValraDor.CncWood.BuisnessLogic.CncDataFormat.Implementations.WupMachine
{
    public class SheathingLayersProfileCurvesCollector
    {
        /// <summary>
        /// Document holder; its Doc supplies the tolerance below and is passed to the
        /// clockwise-orientation step for closed loops.
        /// </summary>
        DocumentContainer _docH;
        /// <summary>
        /// Start value only: the constructor replaces it with the application's short-curve
        /// tolerance, which then feeds MakeCurvesGoClockwiseByLowestLeftPoint and FindContourLoop.
        /// </summary>
        double _tolerance=0.0001;
        /// <summary>
        /// Results of CollectTrimCurvesForAllLayers, keyed first by the layerType argument and then
        /// by the UniqueId of the frame's host element; entries live as long as this instance.
        /// </summary>
        Dictionary<LayerType, Dictionary<string, List<SheetLayerTrimmingCurve>>> _cachedCurvesByFrameHost = new Dictionary<LayerType, Dictionary<string, List<SheetLayerTrimmingCurve>>>();
        public SheathingLayersProfileCurvesCollector(DocumentContainer docH)
        {
            _docH= docH;
            _tolerance = _docH.Doc.Application.ShortCurveTolerance;
        }
        /// <summary>
        /// Builds one SheetLayerTrimmingCurve per paneling layer and skips every other layer kind.
        /// Each side, loop kind and extra curve set is gathered in its own try block, so a failure
        /// in one position leaves that position empty and the others still filled. A failure
        /// outside those blocks leaves that layer out, and the layers after it are still gathered.
        /// </summary>
        public List<SheetLayerTrimmingCurve> CollectTrimCurvesForAllLayers(FrameAnalyzerConfiguration frameAnalyzerConfig,
            IParsedHost frame, List<HostLayer> layers,LayerType layerType,
            bool includeInternalFreeEdges)
        {
            List <SheetLayerTrimmingCurve> layersTrimCurves=new List<SheetLayerTrimmingCurve>();
            // If the cache lookup itself throws, the outer catch skips the loop, and the method
            // still reaches the caching step and returns the empty list.
            try
            {
                // The key holds neither the layers list nor includeInternalFreeEdges, so a later
                // call for the same host and layerType returns the first list even if those
                // arguments differ. The returned list is the cached instance itself.
                if(_cachedCurvesByFrameHost.ContainsKey(layerType) && _cachedCurvesByFrameHost[layerType].ContainsKey(frame.Frame.GetHostElement().UniqueId))
                {
                    return _cachedCurvesByFrameHost[layerType][frame.Frame.GetHostElement().UniqueId];
                }
                foreach (HostLayer hl in layers)
                {
                    // Per-layer guard: an exception anywhere in this layer that is not caught by
                    // an inner block drops only this layer.
                    try
                    {
                    if(hl.ParsedLayer is ParsedLayerPaneling pl)
                    {
                        // Each layer gets its own configuration, which
                        // OrderCurvesByTrimDirectionConfiguration later reads through
                        // LayerConfiguration.
                        FrameAnalyzerConfiguration layerConfig = frameAnalyzerConfig.GetConfigForLayer(pl);
                        Plane curvesParsingPlane = pl.FirstLayer().CurvesParsingPlane;
                        // The stored LayerType comes from the layer's own IsExteriorFromCore flag.
                        // The layerType argument serves only as the cache key.
                        SheetLayerTrimmingCurve curves = new SheetLayerTrimmingCurve()
                        {
                            PanelingLayer = pl,
                            Layer=hl,
                            LayerPlane = curvesParsingPlane,
                            LayerConfiguration=layerConfig,
                            LayerType=hl.IsExteriorFromCore?
                                LayerType.Exterior:LayerType.Interior,
                        };         
                        // Layers without a main contour go to the bounding-plane fallback in the
                        // else branch, which fills only the bottom and upper slots.
                        if (pl.LayerMainContour != null)
                    {
                        var mainCountour = pl.LayerMainContour;
                        /////////////Contour Curves
                        try
                        {
                            // All four sides follow the same steps: copy the side curves with
                            // ToList, pass them through ConnectConnectedParallelCurves, optionally
                            // append free internal edges, then add them to list 0 of the matching
                            // slot.
                            if(mainCountour.BottomSideWithoutInnerContourLoops.IsNotEmpty())
                            {
                                var bottomSide = mainCountour.BottomSideWithoutInnerContourLoops.ToList().ConnectConnectedParallelCurves();
                                // The connected side list is passed as alreadyIncludedCurves, so
                                // GetFreeInternalEdges skips edges that overlap it in projection.
                                // The edges it returns are appended after the side curves without
                                // being connected to them.
                                if(includeInternalFreeEdges)
                                {
                                    List<Curve> freeInternalEdges = GetFreeInternalEdges(pl, frame, bottomSide,
                                        Revit.FramingExtensions4D.Classes.Parts.PartAnalysis.PartAndFrame.EdgePosition.Bottom);
                                    bottomSide.AddRange(freeInternalEdges);
                                }
                                // Writes into the list already at index 0 for this slot. If that
                                // list is absent, the exception is swallowed below and this side
                                // stays empty while the other slots are still filled.
                                curves.ContourCurves[SheetingTrimmingPosition.BottomLoop][0].AddRange(bottomSide);
                            }
                        }
                        catch { }
                        try
                        {
                            if (mainCountour.TopSideWithoutInnerContourLoops.IsNotEmpty())
                            {
                                var topSide = mainCountour.TopSideWithoutInnerContourLoops.ToList().ConnectConnectedParallelCurves();
                                if (includeInternalFreeEdges)
                                {
                                    List<Curve> freeInternalEdges = GetFreeInternalEdges(pl, frame, topSide,
                                                Revit.FramingExtensions4D.Classes.Parts.PartAnalysis.PartAndFrame.EdgePosition.Top);
                                    topSide.AddRange(freeInternalEdges);
                                }
                                curves.ContourCurves[SheetingTrimmingPosition.UpperLoop][0].AddRange(topSide);
                            }
                        }
                        catch { }
                        try
                        {
                            if (mainCountour.LeftSideWithoutInnerContourLoops.IsNotEmpty())
                            {
                                var leftSide = mainCountour.LeftSideWithoutInnerContourLoops.ToList().ConnectConnectedParallelCurves();
                                if (includeInternalFreeEdges)
                                {
                                    List<Curve> freeInternalEdges = GetFreeInternalEdges(pl, frame, leftSide,
                                               Revit.FramingExtensions4D.Classes.Parts.PartAnalysis.PartAndFrame.EdgePosition.Left);
                                    leftSide.AddRange(freeInternalEdges);
                                }
                                curves.ContourCurves[SheetingTrimmingPosition.LeftLoop][0].AddRange(leftSide);
                            }
                        }
                        catch { }
                        try
                        {
                            if (mainCountour.RightSideWithoutInnerContourLoops.IsNotEmpty())
                            {
                                var rightSide = mainCountour.RightSideWithoutInnerContourLoops.ToList().ConnectConnectedParallelCurves();
                                if (includeInternalFreeEdges)
                                {
                                    List<Curve> freeInternalEdges = GetFreeInternalEdges(pl, frame, rightSide,
                                                                           Revit.FramingExtensions4D.Classes.Parts.PartAnalysis.PartAndFrame.EdgePosition.Right);
                                    rightSide.AddRange(freeInternalEdges);
                                }
                                curves.ContourCurves[SheetingTrimmingPosition.RightLoop][0].AddRange(rightSide);
                            }
                        }
                        catch { }
                        try
                        {
                            // Unlike the sides, each inner contour becomes its own list under
                            // Inner2DCountour, so a contour with two openings yields two lists.
                            if (mainCountour.InnerContourCurves.IsNotEmpty())
                            {
                                foreach (var item in mainCountour.InnerContourCurves)
                                {
                                    var connectedInnerCountour = item.ToList().ConnectConnectedParallelCurves();
                                    curves.ContourCurves[SheetingTrimmingPosition.Inner2DCountour].Add(connectedInnerCountour);
                                }
                            }
                        }
                        catch { }

                        try
                        {
                            // Drill loops from RoundLoops are stored under the OtherClosedLoop
                            // slot. The contour's OtherClosedLoops go to ClosedFreeLoop further
                            // down, so the names cross.
                            if (mainCountour.RoundLoops.IsNotEmpty())
                            {
                                foreach (var drillLoop in mainCountour.RoundLoops)
                                {
                                    // Null or empty loops are skipped; this does not stop the
                                    // remaining loops.
                                    if (CollectionUtils.IsNullOrEmptyIList(drillLoop))
                                    {
                                        continue;
                                    }
                                    // A loop containing even one non-Arc curve is left out
                                    // entirely; it is not moved to another slot.
                                    bool consistsOfArcsorCircles = drillLoop.All(x => x is Arc);
                                    // Duplicates are checked only against loops already added to
                                    // this layer's OtherClosedLoop slot, so a loop listed twice in
                                    // RoundLoops is stored once.
                                    bool loopAlreadyIncluded = curves.ContourCurves[SheetingTrimmingPosition.OtherClosedLoop].Any(loop => loop.AreEqual(drillLoop));
                                    if (consistsOfArcsorCircles && !loopAlreadyIncluded)
                                    {
                                        // A two-arc loop keeps its two arcs as they are. Its
                                        // direction is judged from the first arc alone, about the
                                        // parsing plane normal, and the whole loop is reversed
                                        // when that arc is not clockwise.
                                        if (drillLoop.Count == 2)
                                        {
                                            List <Curve> connectedDillLoop=drillLoop.Select(x => x).ToList();
                                            if (!((Arc)drillLoop[0]).IsArcClocwise(curvesParsingPlane.Normal))
                                            {
                                                connectedDillLoop = connectedDillLoop.ReverseCurves();
                                            }
                                            curves.ContourCurves[SheetingTrimmingPosition.OtherClosedLoop].Add(connectedDillLoop);
                                        }
                                        else
                                        {
                                            // Loops with any other arc count are connected first
                                            // and then oriented clockwise, starting from their
                                            // lowest-left point in the frame's left-to-right and
                                            // bottom-to-top axes.
                                            var connectedDillLoop = drillLoop.ConnectConnectedParallelCurves();
                                            if (!CollectionUtils.IsNullOrEmptyIList(connectedDillLoop))
                                            {
                                                var clockwiseDrillLoop = CurvesAnalyzer.MakeCurvesGoClockwiseByLowestLeftPoint(_docH.Doc,
                                                   connectedDillLoop, frame.FrameVectors.LeftToRight, frame.FrameVectors.BottomToTop, _tolerance);
                                                // If orientation returns a different number of
                                                // curves than it received, the loop is dropped
                                                // rather than stored in part.
                                                if (clockwiseDrillLoop.Count == connectedDillLoop.Count)
                                                {
                                                    curves.ContourCurves[SheetingTrimmingPosition.OtherClosedLoop].Add(clockwiseDrillLoop);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        catch { }
                        try
                        {
                            if (mainCountour.OtherClosedLoops.IsNotEmpty())
                            {
                                foreach (var closedContourLoop in mainCountour.OtherClosedLoops)
                                {
                                    // Same connect-then-clockwise steps as the drill loops,
                                    // including dropping a loop whose curve count changes. These
                                    // loops are not checked for duplicates.
                                    var closedContourLoopConnected = closedContourLoop.ConnectConnectedParallelCurves();
                                    if (!CollectionUtils.IsNullOrEmptyIList(closedContourLoopConnected))
                                    {
                                        var closedContourLoopClockwise = CurvesAnalyzer.MakeCurvesGoClockwiseByLowestLeftPoint(_docH.Doc,
                                           closedContourLoopConnected, frame.FrameVectors.LeftToRight, frame.FrameVectors.BottomToTop, _tolerance);
                                        if (closedContourLoopClockwise.Count == closedContourLoopConnected.Count)
                                        {
                                            curves.ContourCurves[SheetingTrimmingPosition.ClosedFreeLoop].Add(closedContourLoopClockwise);
                                        }
                                    }
                                }
                            }
                        }
                        catch { }
                        try
                        {
                            // Additional curves are connected and appended to list 0 of their slot
                            // as one list. No clockwise orientation is applied to them.
                            if (mainCountour.AdditionalCurves.IsNotEmpty())
                            {
                                var connectedAdditional = mainCountour.AdditionalCurves.ConnectConnectedParallelCurves();
                                curves.ContourCurves[SheetingTrimmingPosition.AdditionalClosedFreeLoop][0].AddRange(connectedAdditional);
                            }
                        }
                        catch { }
                    }
                    else
                    {
                        // Fallback when the layer has no main contour: it uses the points where
                        // the frame's bounding planes cross the layer's parsing plane.
                        List<XYZ> cornerPoints = frame.BP.GetCornerPointsOfPlanesIntersectingPlane(curvesParsingPlane);
                        if (!CollectionUtils.IsNullOrEmptyIList(cornerPoints))
                        {
                            // Indexing assumes at least four points. A shorter non-empty list
                            // throws, and the per-layer catch drops the layer.
                            XYZ ltPoint = cornerPoints[0];
                            XYZ bPoint = cornerPoints[1];
                            XYZ rPoint = cornerPoints[2];
                            XYZ tPoint = cornerPoints[3];
                            // The bottom slot gets the segment from the first to the fourth point,
                            // and the upper slot the segment from the second to the third. The
                            // left and right slots stay empty for this layer.
                            curves.ContourCurves[SheetingTrimmingPosition.BottomLoop][0].Add(PointExtensions.NewLine(ltPoint, tPoint, true));
                            curves.ContourCurves[SheetingTrimmingPosition.UpperLoop][0].Add(PointExtensions.NewLine(bPoint, rPoint, true));
                           
                        }
                    }
                        // A layer reaches this point even when some of its slot blocks failed;
                        // only failures outside those blocks keep it out.
                        layersTrimCurves.Add(curves);
                    }
                    }
                    catch (Exception) { }
                }
            }
            catch (Exception) { }
            try
            {
                // An empty result is not cached, so a wall that yields no paneling layers is
                // parsed again on every call. A layer that failed in the loop above is left out
                // of the cached list.
                if(CollectionUtils.IsNullOrEmptyIList(layersTrimCurves)==false)
                {
                    // The inner dictionary is created on first use of a layer type, and the host's
                    // list is added to it in the same step.
                    if (_cachedCurvesByFrameHost.ContainsKey(layerType) == false)
                    {
                        _cachedCurvesByFrameHost.Add(layerType, new Dictionary<string, List<SheetLayerTrimmingCurve>>());
                        _cachedCurvesByFrameHost[layerType].Add(frame.Frame.GetHostElement().UniqueId, layersTrimCurves);
                    }
                    else
                    {
                        if (!_cachedCurvesByFrameHost[layerType].ContainsKey(frame.Frame.GetHostElement().UniqueId))
                        {
                            _cachedCurvesByFrameHost[layerType].Add(frame.Frame.GetHostElement().UniqueId, layersTrimCurves);
                        }
                        else
                        {
                            _cachedCurvesByFrameHost[layerType][frame.Frame.GetHostElement().UniqueId] = layersTrimCurves;
                        }
                    }
                }
            }
            catch { }
            return layersTrimCurves;
        }
        /// <summary>
        /// Finds straight part edges on one side of a paneling layer that the collected contour
        /// misses. It takes each part's edges for that side from the part analysis, keeps the lines
        /// lying on the matching face of the part's sheet and running along the side, and removes
        /// any edge that overlaps, in the front-plane projection, the given side curves, the
        /// layer's own contour or loops, or the main framing layer's profile or loops. Only edges
        /// marked exterior by profile are kept.
        /// </summary>
        private List<Curve> GetFreeInternalEdges(ParsedLayerPaneling layer, IParsedHost frame,
            List<Curve> alreadyIncludedCurves,EdgePosition position)
        {
            // Exterior layers use the frame normal as is, while interior layers use its opposite.
            XYZ analysisNormal = frame.FrameVectors.Normal;
            if(!layer.IsExteriorFromCore())
            {
                analysisNormal = analysisNormal.Negate();
            }
            // The part analysis for the layer's parts; each result's ProfileModel is queried for
            // the requested side below.
            List<PartAnalysisInfo> commonPartsInfo = PartsAnalysisInfoBuilder.Create(frame.FrameVectors).SetAnalysisNormal(analysisNormal)
              .Build(layer.LayerParts(), true);
            List<Curve> freeInternalEdges = new List<Curve>();
            // All overlap tests project both curves onto the frame's front bounding plane. Curves
            // at different depths that coincide in that view therefore count as overlapping.
            Plane projectionPlane = frame.BP.Front;
            XYZ sideNormal = null;
            XYZ sideDirection = null;
            // Example: Top sets sideNormal to BottomToTop and sideDirection to LeftToRight, so
            // only edges running left to right on each sheet's upward-facing bounding plane
            // survive. Any other position value leaves both vectors null, and the method returns
            // an empty list.
            switch (position)
            {
                case EdgePosition.Left:
                    sideNormal = -frame.FrameVectors.LeftToRight;
                    sideDirection = frame.FrameVectors.BottomToTop;
                    break;
                case EdgePosition.Right:
                    sideNormal = frame.FrameVectors.LeftToRight;
                    sideDirection = frame.FrameVectors.BottomToTop;
                    break;
                case EdgePosition.Top:
                    sideNormal = frame.FrameVectors.BottomToTop;
                    sideDirection = frame.FrameVectors.LeftToRight;
                    break;
                case EdgePosition.Bottom:
                    sideNormal = -frame.FrameVectors.BottomToTop;
                    sideDirection = frame.FrameVectors.LeftToRight;
                    break;
            }
            var layerProfile = layer.LayerMainContour;
            // Takes the first parsed layer that is a framing layer. When there is none,
            // mainframeProfile is null and the framing-profile tests below are skipped.
            var mainframeLayer = frame.ParsedLayers.FirstOrDefault(la => la is IParsedFramingLayer);
            var mainframeProfile = (mainframeLayer as IParsedFramingLayer)?.ProfileContour;
            if (sideNormal != null && sideDirection != null)
            {
                foreach (PartAnalysisInfo pi in commonPartsInfo)
                {
                    // First filter: edges typed InProfileCurve whose curve is a Line and which lie
                    // within 0.017 of the bounding plane of this part's sheet nearest sideNormal.
                    // The sheet is found by matching its element id to the part id.
                    var partEdges = pi.ProfileModel.GetParticularPartSideInfo(position).Edges?.Where(e => (e.EdgeType
                           == PartEdgeType.InProfileCurve) && e.EdgeCurve is Line && PlaneUtils.IsCurveOnPlane(layer.Sheets.FirstOrDefault(s => s.E.Id == pi.Part.Id)
                           ?.BP.GetBoundingPlaneClosestToDirection(sideNormal), e.EdgeCurve, 0.017)).ToList() ?? new List<PartEdgeInfo>();
                    // A side with no edge list gives this part no free edges.
                    List<PartEdgeInfo> validEdges = partEdges.Where(e => VectorUtils.AreParallel(((Line)e.EdgeCurve).Direction, sideDirection) &&
                      !alreadyIncludedCurves.Any(o => CurveUtils.IsOnCurve(ProjectionUtils.CurveProjectionOnPlane(e.EdgeCurve, projectionPlane), ProjectionUtils.CurveProjectionOnPlane(o, projectionPlane), 0.001))
                      && !layerProfile.AllProfileCurves.Any(cl => CurveUtils.IsOnCurve(ProjectionUtils.CurveProjectionOnPlane(e.EdgeCurve, projectionPlane), ProjectionUtils.CurveProjectionOnPlane(cl, projectionPlane), 0.001))
                      && !layerProfile.OtherClosedLoops.SelectMany(l => l).Any(cl => CurveUtils.IsOnCurve(ProjectionUtils.CurveProjectionOnPlane(e.EdgeCurve, projectionPlane), ProjectionUtils.CurveProjectionOnPlane(cl, projectionPlane), 0.001))
                      && (mainframeProfile == null || !mainframeProfile.AllProfileCurves.Any(cl => CurveUtils.IsOnCurve(ProjectionUtils.CurveProjectionOnPlane(e.EdgeCurve, projectionPlane), ProjectionUtils.CurveProjectionOnPlane(cl, projectionPlane), 0.001)))
                      && (mainframeProfile == null || !mainframeProfile.OtherClosedLoops.SelectMany(l => l).Any(cl => CurveUtils.IsOnCurve(ProjectionUtils.CurveProjectionOnPlane(e.EdgeCurve, projectionPlane), ProjectionUtils.CurveProjectionOnPlane(cl, projectionPlane), 0.001)))
                      && e.EdgePositionByProfile== PartEdgePosition.Exterior
                        ).ToList();
                    // validEdges narrows this part's edges to those parallel to sideDirection,
                    // free of overlap at 0.001 with every listed curve set, and positioned
                    // Exterior by profile. The results of all parts are added together, so the
                    // order follows commonPartsInfo.
                    freeInternalEdges.AddRange(validEdges.Select(e => e.EdgeCurve));
                }
            }
            return freeInternalEdges;
        }
        /// <summary>
        /// Orders a whole side and then keeps only the curves that belong to the side without inner
        /// loops. It first tries to chain all side curves from the first one after ordering along
        /// orderDir. If that chain loses curves, it retries from the last of the unordered copies.
        /// If both attempts fail, it simply connects the reduced side.
        /// </summary>
        private List<Curve> OrderContourCurves(List<Curve> sideWithoutInnerCotourLoops, List<Curve> allSide, XYZ orderDir)
        {
            // Works on clones, so the caller's curves are not touched by the reordering.
            var ordered = allSide.Select(x=>x.Clone()).ToList();
            int count = ordered.Count;
            ordered = ordered.OrderCurvesByDirection(orderDir);
            // A single curve needs no chaining; it is only turned to run along orderDir.
            if (ordered.Count == 1)
            {
                ordered[0] = ordered[0].MakeCurveGoDirection(orderDir);
            }
            else
            {
                ordered = CurvesAnalyzer.FindContourLoop(ordered[0], ordered, _tolerance);
            }
            // Example: five side curves where the chain from the first returns four. The method
            // then retries from the last unordered copy. If that returns five, the later filter
            // step runs; if it returns four again, the fallback connects
            // sideWithoutInnerCotourLoops.
            if (count != ordered.Count)
            {
                ordered = allSide.Select(x => x.Clone()).ToList();
                ordered =  CurvesAnalyzer.FindContourLoop(ordered.Last(), ordered, _tolerance);
            }
            if (count != ordered.Count)
            {
                ordered = sideWithoutInnerCotourLoops.ConnectConnectedParallelCurves();
            }
            else
            {
                // Drops chained curves that match no curve of the reduced side in either direction
                // within 0.0001, then connects the rest in chained order.
                ordered.RemoveAll(x => sideWithoutInnerCotourLoops.Any(c => c.AreEqualInAnyDirection(x,0.0001)) == false);
                ordered = ordered.ConnectConnectedParallelCurves();
            }
            return ordered;
        }
        /// <summary>
        /// Reverses, in place, the curve lists of each slot whose trimming setting is Perform with
        /// Horizontal direction. Each layer's configuration is chosen by its interior or exterior
        /// side and its sheathing index from core. Because the items may be the cached ones from
        /// CollectTrimCurvesForAllLayers, the cache sees these changes too.
        /// </summary>
        public List<SheetLayerTrimmingCurve> OrderCurvesByTrimDirectionConfiguration(IParsedHost frame, List<SheetLayerTrimmingCurve> layersTrimCurves)
        {
            // One exception stops the whole loop: layers already handled keep their reversal,
            // later ones stay as collected, and the list is still returned.
            try
            {
                for (int i = 0; i < layersTrimCurves.Count; i++)
                {
                    if (layersTrimCurves[i].IsEmpty == false)
                    {
                        // Layers built from the bounding-plane fallback have no main contour and
                        // are left unchanged. The AdditionalClosedFreeLoop slot is never reversed
                        // here.
                        if (layersTrimCurves[i].PanelingLayer?.LayerMainContour != null)
                        {
                            // SheathinIndexFromCore is read from the first sub-layer of the
                            // paneling layer, and LayerType is the one set during collection.
                            SheetingTrimmingConfig conf = layersTrimCurves[i].LayerConfiguration.AdvancedConfig.SheathingTrimmingSettings
                                .GetConfigurationByLayerIndex(layersTrimCurves[i].LayerType,
                                layersTrimCurves[i].PanelingLayer.FirstLayer().SheathinIndexFromCore);
                            SheetingTrimmingConfigItem closedFreeLoop = conf.GetConfigItem(SheetingTrimmingPosition.ClosedFreeLoop);
                            SheetingTrimmingConfigItem bottomLoop = conf.GetConfigItem(SheetingTrimmingPosition.BottomLoop);
                            SheetingTrimmingConfigItem upperLoop = conf.GetConfigItem(SheetingTrimmingPosition.UpperLoop);
                            SheetingTrimmingConfigItem leftLoop = conf.GetConfigItem(SheetingTrimmingPosition.LeftLoop);
                            SheetingTrimmingConfigItem rightLoop = conf.GetConfigItem(SheetingTrimmingPosition.RightLoop);
                            SheetingTrimmingConfigItem roundLoop = conf.GetConfigItem(SheetingTrimmingPosition.OtherClosedLoop);
                            SheetingTrimmingConfigItem innerCountourLoop = conf.GetConfigItem(SheetingTrimmingPosition.Inner2DCountour);
                            // A side is reversed only when its setting performs trimming, its list
                            // 0 has curves, and its direction is Horizontal. Any other direction
                            // keeps the collected order.
                            if (bottomLoop.Perform && layersTrimCurves[i].ContourCurves[SheetingTrimmingPosition.BottomLoop][0].IsNotEmpty()
                                 && bottomLoop.Direction == TrimmingDirection.Horizontal)
                            {
                                layersTrimCurves[i].ContourCurves[SheetingTrimmingPosition.BottomLoop][0] = layersTrimCurves[i].ContourCurves[SheetingTrimmingPosition.BottomLoop][0].ReverseCurves(true);
                            }
                            if (leftLoop.Perform && layersTrimCurves[i].ContourCurves[SheetingTrimmingPosition.LeftLoop][0].IsNotEmpty()
                                 && leftLoop.Direction == TrimmingDirection.Horizontal)
                            {
                                layersTrimCurves[i].ContourCurves[SheetingTrimmingPosition.LeftLoop][0] = layersTrimCurves[i].ContourCurves[SheetingTrimmingPosition.LeftLoop][0].ReverseCurves(true);
                            }
                            if (upperLoop.Perform && layersTrimCurves[i].ContourCurves[SheetingTrimmingPosition.UpperLoop][0].IsNotEmpty()
                                 && upperLoop.Direction == TrimmingDirection.Horizontal)
                            {
                                layersTrimCurves[i].ContourCurves[SheetingTrimmingPosition.UpperLoop][0] = layersTrimCurves[i].ContourCurves[SheetingTrimmingPosition.UpperLoop][0].ReverseCurves(true);
                            }
                            if (rightLoop.Perform && layersTrimCurves[i].ContourCurves[SheetingTrimmingPosition.RightLoop][0].IsNotEmpty()
                                 && rightLoop.Direction == TrimmingDirection.Horizontal)
                            {
                                layersTrimCurves[i].ContourCurves[SheetingTrimmingPosition.RightLoop][0] = layersTrimCurves[i].ContourCurves[SheetingTrimmingPosition.RightLoop][0].ReverseCurves(true);
                            }
                            
                            // For inner contours, closed free loops and drill loops, each stored
                            // loop under the slot is reversed on its own.
                            if (innerCountourLoop.Perform && layersTrimCurves[i].ContourCurves[SheetingTrimmingPosition.Inner2DCountour].IsNotEmpty()
                                 && innerCountourLoop.Direction == TrimmingDirection.Horizontal)
                            {
                                for (int ic = 0; ic < layersTrimCurves[i].ContourCurves[SheetingTrimmingPosition.Inner2DCountour].Count; ic++)
                                {
                                    layersTrimCurves[i].ContourCurves[SheetingTrimmingPosition.Inner2DCountour][ic] = layersTrimCurves[i].ContourCurves[SheetingTrimmingPosition.Inner2DCountour][ic].ReverseCurves(true);
                                }
                            }
                            if (closedFreeLoop.Perform && layersTrimCurves[i].ContourCurves[SheetingTrimmingPosition.ClosedFreeLoop].IsNotEmpty()
                               && closedFreeLoop.Direction == TrimmingDirection.Horizontal)
                            {
                                for (int cl = 0; cl < layersTrimCurves[i].ContourCurves[SheetingTrimmingPosition.ClosedFreeLoop].Count; cl++)
                                {
                                    layersTrimCurves[i].ContourCurves[SheetingTrimmingPosition.ClosedFreeLoop][cl]
                                        = layersTrimCurves[i].ContourCurves[SheetingTrimmingPosition.ClosedFreeLoop][cl].ReverseCurves(true);
                                }
                            }
                            if (roundLoop.Perform && layersTrimCurves[i].ContourCurves[SheetingTrimmingPosition.OtherClosedLoop].IsNotEmpty()
                               && roundLoop.Direction == TrimmingDirection.Horizontal)
                            {
                                for (int rl = 0; rl < layersTrimCurves[i].ContourCurves[SheetingTrimmingPosition.OtherClosedLoop].Count; rl++)
                                {
                                    layersTrimCurves[i].ContourCurves[SheetingTrimmingPosition.OtherClosedLoop][rl]
                                        = layersTrimCurves[i].ContourCurves[SheetingTrimmingPosition.OtherClosedLoop][rl].ReverseCurves(true);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            // Returns the same list instance it was given, with its items changed in place.
            return layersTrimCurves;
        }
    }
}
