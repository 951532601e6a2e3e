/*
 * Turns the trim curves of each sheathing layer into CNC component operations and merges a cut
 * that several stacked layers share into one operation set. A caller creates an instance with New,
 * supplies the curve collector and the operations analyzer through the two fluent setters, and
 * then calls CombineTrimmingOperationsBetweenLayers. If either setter is skipped, the first use of
 * that field throws, and the method-level catch turns the whole call into a no-op. The collector
 * gathers and orders the curves. CombineLayersAndCurves matches equal curves in deeper layers and
 * removes them from those layers. The trim methods then append point and arc operations to each
 * combined layer's Operations list. Nearly every step swallows exceptions, so a failure shows only
 * as operations that are missing.
 */
using ValraDor.CncWood.ExporterConfiguration;
using ValraDor.CncWood.Service.CncDataFormat;
using ValraDor.CncWood.Service.Frame.LayeredFrame.Parsed;
using ValraDor.CollectionExtensions;
using ValraDor.Geometry;
using ValraDor.Geometry.Comparers;
using ValraDor.Geometry.Extensions;
using ValraDor.Geometry.Models;
using ValraDor.GeometryAnalyzer.Enums;
using ValraDor.GeometryAnalyzer.GeometryParsers.CutParsing.CutTypes;
using ValraDor.GeometryAnalyzer.GeometryParsers.PartParsers;
using ValraDor.Revit.FramingExtensions4D.Classes.CNC.ExportConfig;
using ValraDor.Revit.UnitUtilities;
using ValraDor.Utilities;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ValraDor.CncWood.BuisnessLogic.CncDataFormat.Implementations.WupMachine
{
    /// <summary>
    /// Keeps the document wrapper and the two helper services between calls. CombineLayersAndCurves
    /// removes matched curves from the ContourCurves of the data it is given, so the curve data
    /// from one collection run is consumed by one call.
    /// </summary>
    public class SheetingLayersTrimmer
    {
        /// <summary>
        /// Supplies the Doc that every ConvertTo...WithRounding call receives and that the
        /// operations analyzer gets when it builds point and arc operations.
        /// </summary>
        private ValraDor.ElementExtentions.DocumentContainer _docH;
        /// <summary>
        /// Set through SetSheathingLayersProfileCurvesCollector. It is used at the start of
        /// CombineTrimmingOperationsBetweenLayers to collect the trim curves of all layers and then
        /// to reorder them.
        /// </summary>
        private SheathingLayersProfileCurvesCollector _sheathingLayersProfileCurvesCollector;
        /// <summary>
        /// Set through SetOperationsAnalyzer. It builds the start-reference, protected-area, point
        /// and arc operations, so every emitted path depends on it being set.
        /// </summary>
        private ComponentOperationsAnalyzer _operationsAnalyzer;
        /// <summary>
        /// Model-unit tolerance used in TrimByCurves. It decides whether the curve list forms a
        /// closed loop, and whether an endpoint matches one that was already emitted.
        /// </summary>
        private double _tolerance = 0.0001;

        /// <summary>
        /// Private so that instances come only from New. The services are attached afterwards
        /// through the setters.
        /// </summary>
        private SheetingLayersTrimmer(ValraDor.ElementExtentions.DocumentContainer docH)
        {
            _docH = docH;
        }

        /// <summary>
        /// Entry point of the fluent setup. The instance it returns still needs both setters before
        /// any trimming call.
        /// </summary>
        public static SheetingLayersTrimmer New(ValraDor.ElementExtentions.DocumentContainer docH)
        {
            return new SheetingLayersTrimmer(docH);
        }

        /// <summary>
        /// Returns this so the call can be chained with SetOperationsAnalyzer. A null argument is
        /// accepted here and only fails later, inside a swallowed exception.
        /// </summary>
        public SheetingLayersTrimmer SetSheathingLayersProfileCurvesCollector(SheathingLayersProfileCurvesCollector sheathingLayersProfileCurvesCollector)
        {
            _sheathingLayersProfileCurvesCollector = sheathingLayersProfileCurvesCollector;
            return this;
        }

        /// <summary>
        /// Returns this for chaining. The analyzer is needed by every branch that emits operations,
        /// including the start references added before each path.
        /// </summary>
        public SheetingLayersTrimmer SetOperationsAnalyzer(ComponentOperationsAnalyzer operationsAnalyzer)
        {
            _operationsAnalyzer = operationsAnalyzer;
            return this;
        }

        /// <summary>
        ///  Детали панелей или перекрытий – обработка по периметру образца обшивки по верху панелей. 
        ///  Вырезы разбиты на основные категории
        ///  I 		 - Вырезы по наружному контуру – обрезки образца по периметру слоя панели
        ///  II 	 - Вырезы по внутренним контурам в образе слоя панели –  
        ///  	    высечка квадратных отверстий выборочных образцов
        ///  III    - Вырезы отдельных образцов по контуру слоя панели в виде круглых дырок,
        ///  	    прямоугольных фигур с подрезкой радиальных дырок  (круг обрезается до квадрата или иной формы)
        /// </summary>
        public void CombineTrimmingOperationsBetweenLayers(
             FrameAnalyzerConfiguration frameAnalyzerConfig,
             Service.Frame.LayeredFrame.Parsed.IParsedHost frame,
             List<Service.CncDataFormat.HostLayer> layers,
             LayerType layerType
            )
        {
            // Catch for the whole method: any exception, including a missing collector or
            // analyzer, stops processing for all remaining layers without a trace. Operations
            // already appended to earlier layers stay in place.
            try
            {
                // The last argument is true only when Core.Material is
                // StructuralMaterialType.Steel. The collector therefore receives the material
                // choice as a flag.
                List<SheetLayerTrimmingCurve> layersTrimCurves = _sheathingLayersProfileCurvesCollector.CollectTrimCurvesForAllLayers(
                    frameAnalyzerConfig,
                    frame,
                    layers,
                    layerType,
                    Core.Material == StructuralMaterialType.Steel
                    );

                // With a null or empty curve list the method ends without touching any layer.
                if (!CollectionUtils.IsNullOrEmptyIList(layersTrimCurves))
                {
                    //All curves of all layer from top to bottom
                    layersTrimCurves = _sheathingLayersProfileCurvesCollector.OrderCurvesByTrimDirectionConfiguration(
                        frame,
                        layersTrimCurves);


                    //From top to bottom all sheathing layers
                    List<SheetLayersCombinedTrimmingInfo> combinedLayersTrimInfo = CombineLayersAndCurves(frameAnalyzerConfig, layersTrimCurves);

                    // Each entry stands for one non-empty layer with its own settings. Curves that
                    // were merged into a higher layer's entry have already been removed from the
                    // deeper layers' sets, so the ordering from the collector decides which layer
                    // owns a shared cut.
                    if (!CollectionUtils.IsNullOrEmptyIList(combinedLayersTrimInfo))
                    {
                        // For each layer, the inner, round and inner-side loops are gathered into
                        // ranked groups first. The bottom, top, left, right and internal trims are
                        // then appended in that fixed order, so hole cuts come before edge trims
                        // in the layer's list.
                        foreach (SheetLayersCombinedTrimmingInfo combined in combinedLayersTrimInfo)
                        {
                            // Each configuration item comes from the layer's own sheathing
                            // settings. Two layers can therefore use different Perform flags,
                            // command codes and control codes for the same position.
                            SheetingTrimmingConfigItem innerTrimsConfiguration = combined.LayerConfiguration.GetConfigItem(SheetingTrimmingPosition.InnerLoops);
                            SheetingTrimmingConfigItem bottomTrimsConfiguration = combined.LayerConfiguration.GetConfigItem(SheetingTrimmingPosition.BottomSide);
                            SheetingTrimmingConfigItem topTrimsConfiguration = combined.LayerConfiguration.GetConfigItem(SheetingTrimmingPosition.TopSide);
                            SheetingTrimmingConfigItem leftTrimsConfiguration = combined.LayerConfiguration.GetConfigItem(SheetingTrimmingPosition.LeftSide);
                            SheetingTrimmingConfigItem rightTrimsConfiguration = combined.LayerConfiguration.GetConfigItem(SheetingTrimmingPosition.RightSide);
                            SheetingTrimmingConfigItem roundLoopTrimsConfiguration = combined.LayerConfiguration.GetConfigItem(SheetingTrimmingPosition.RoundLoops);
                            SheetingTrimmingConfigItem innerSideLoopTrimsConfiguration = combined.LayerConfiguration.GetConfigItem(SheetingTrimmingPosition.InnerSideLoops);
                            SheetingTrimmingConfigItem internalTrimsConfiguration = combined.LayerConfiguration.GetConfigItem(SheetingTrimmingPosition.Internal);


                            // Keyed by the smallest lx among each loop's ranked operations. Loops
                            // that share exactly the same key are joined into one list in the
                            // order they arrive.
                            var operations = new Dictionary<double, List<ComponentOperation>>(); //To Rank Operations By X

                            // Skipped when the layer's InnerLoops item is not performed, even if
                            // curves were combined for that category.
                            if (combined.InnerLoopsCurves.IsNotEmpty() && innerTrimsConfiguration.Perform)
                            {
                                foreach (List<CurveAndLayers> drillLoop in combined.InnerLoopsCurves)
                                {
                                    var operationCode = innerTrimsConfiguration.CommandCode;
                                    // Small-rectangle override: applies only when every curve is a
                                    // Line shorter than RectangularHoleTrimOverrideSize. For
                                    // example, a square of four 0.3-long lines with a 0.5 limit
                                    // switches to RectangularHoleTrimOverrideSizeCommand. A loop
                                    // with one arc, or with one side of 0.6, keeps the inner-loop
                                    // command code.
                                    if (drillLoop.All(c => c.TrimCurve is Line && c.TrimCurve.ApproximateLength < combined.LayerConfiguration.RectangularHoleTrimOverrideSize))
                                        operationCode = combined.LayerConfiguration.RectangularHoleTrimOverrideSizeCommand;

                                    // Inner loops pass OvelerlappingRoundHolesCommandType, so an
                                    // all-arc inner loop can still become one hole operation per
                                    // center inside TrimInnerLoopCurves.
                                    List<ComponentOperation> operations1 = TrimInnerLoopCurves(combined.Configuration, frame, frame.BP, combined, drillLoop, innerTrimsConfiguration, operationCode, combined.LayerConfiguration.OvelerlappingRoundHolesCommandType);
                                    if (!CollectionUtils.IsNullOrEmptyIList(operations1))
                                    {
                                        // Start references and PSF, PSG, PSGRef and PAFRef entries
                                        // are left out of the ranking key. If a list held only
                                        // those types, Min would throw, and the method-level catch
                                        // would stop all further layers.
                                        var minKey = operations1.Where(x => x.OperationType != ComponentOperationType.PSF && x.OperationType != ComponentOperationType.PSG && x.OperationType != ComponentOperationType.PSGRef && x.OperationType != ComponentOperationType.PAFRef).Min(lx => lx.lx);

                                        // Keys are compared exactly as doubles. Two loops share a
                                        // group only when their minimum lx values are identical
                                        // after the millimetre rounding.
                                        if (operations.ContainsKey(minKey))
                                            operations[minKey].AddRange(operations1);
                                        else
                                            operations.Add(minKey, operations1);
                                    }
                                }
                            }


                            // These curves come from the drill-aware combiner when the layer hosts
                            // drill cuts, and from the generic combiner otherwise.
                            if (combined.RoundLoopsCurves.IsNotEmpty() && roundLoopTrimsConfiguration.Perform)
                            {
                                List<ComponentOperation> operations1 = new List<ComponentOperation>();

                                foreach (List<CurveAndLayers> drillLoop in combined.RoundLoopsCurves)
                                {
                                    // Guard for the drillLoop[0] access further down, which needs
                                    // at least one curve.
                                    if (drillLoop.IsEmpty()) continue;

                                    // Only loops made entirely of Arc curves are handled here. A
                                    // loop that mixes arcs and lines adds no operations in this
                                    // branch.
                                    if (drillLoop.All(x => x.TrimCurve is Arc))
                                        if (IsRoundHole(drillLoop))
                                        {
                                            // The command type is chosen from the first arc's
                                            // diameter, which must be strictly greater than
                                            // LargeRoundHolesDiameter. For example, radius 0.1
                                            // gives 0.2, which exceeds a 0.15 limit and picks
                                            // LargeRoundHolesCommandType. With a 0.2 limit the two
                                            // are equal, so RoundHolesCommandType is kept.
                                            var commandType = (((Arc)drillLoop[0].TrimCurve).Radius * 2).IsMoreAndNotEqual(combined.LayerConfiguration.LargeRoundHolesDiameter) ?
                                                combined.LayerConfiguration.LargeRoundHolesCommandType :
                                                combined.LayerConfiguration.RoundHolesCommandType;
                                            // Uses the round-loop item's own command code. The
                                            // size-based choice only changes how
                                            // TrimInnerLoopCurves treats the arcs.
                                            List<ComponentOperation> operations2 = TrimInnerLoopCurves(combined.Configuration, frame, frame.BP, combined, drillLoop, roundLoopTrimsConfiguration, roundLoopTrimsConfiguration.CommandCode, commandType);
                                            if (!CollectionUtils.IsNullOrEmptyIList(operations2))
                                            {
                                                // Same ranking rule as for inner loops, so round
                                                // holes and inner loops are ordered together in one
                                                // sequence.
                                                var minKey = operations2.Where(x => x.OperationType != ComponentOperationType.PSF && x.OperationType != ComponentOperationType.PSG && x.OperationType != ComponentOperationType.PSGRef && x.OperationType != ComponentOperationType.PAFRef).Min(lx => lx.lx);

                                                if (operations.ContainsKey(minKey))
                                                    operations[minKey].AddRange(operations2);
                                                else
                                                    operations.Add(minKey, operations2);
                                            }
                                        }
                                        else
                                        {
                                            // Arcs that do not form a single round hole, such as
                                            // overlapping circle parts, use the overlapping-holes
                                            // command type instead of a size-based one.
                                            List<ComponentOperation> operations2 = TrimInnerLoopCurves(combined.Configuration, frame, frame.BP, combined, drillLoop, roundLoopTrimsConfiguration, roundLoopTrimsConfiguration.CommandCode, combined.LayerConfiguration.OvelerlappingRoundHolesCommandType);
                                            if (!CollectionUtils.IsNullOrEmptyIList(operations2))
                                            {
                                                var minKey = operations2.Where(x => x.OperationType != ComponentOperationType.PSF && x.OperationType != ComponentOperationType.PSG && x.OperationType != ComponentOperationType.PSGRef && x.OperationType != ComponentOperationType.PAFRef).Min(lx => lx.lx);

                                                if (operations.ContainsKey(minKey))
                                                    operations[minKey].AddRange(operations2);
                                                else
                                                    operations.Add(minKey, operations2);
                                            }
                                        }
                                }

                                if (operations1.IsNotEmpty())
                                {
                                    var minKey = operations1.Where(x => x.OperationType != ComponentOperationType.PSF && x.OperationType != ComponentOperationType.PSG && x.OperationType != ComponentOperationType.PSGRef && x.OperationType != ComponentOperationType.PAFRef).Min(lx => lx.lx);

                                    if (operations.ContainsKey(minKey))
                                        operations[minKey].AddRange(operations1);
                                    else
                                        operations.Add(minKey, operations1);
                                }
                            }

                            // Inner-side loops are cut either as center-based MP operations or as
                            // paths. Both kinds land in the same ranked dictionary as the holes.
                            if (combined.InnerSideLoopsCurves.IsNotEmpty() && innerSideLoopTrimsConfiguration.Perform)
                            {
                                foreach (List<CurveAndLayers> trimCurveSet in combined.InnerSideLoopsCurves)
                                {
                                    // Collects the operations for this one set, so the set
                                    // receives a single ranking key.
                                    List<ComponentOperation> operations2 = new List<ComponentOperation>();
                                    bool roundEdgeHolesAdded = false;
                                    // When TreatRoundEdgeHolesAsInner is set and the set is all
                                    // arcs, each distinct center becomes one MP operation preceded
                                    // by a start reference. This branch takes its command and
                                    // control codes from the round-loop item, not from the
                                    // inner-side item.
                                    if (combined.LayerConfiguration.TreatRoundEdgeHolesAsInner)
                                    {
                                        if (trimCurveSet.All(x => x.TrimCurve is Arc))
                                        {
                                            // XYZEqualityComparer puts arcs with the same center
                                            // into one group, so a circle split into several arcs
                                            // yields one operation. Only the first arc's radius
                                            // and depth are used.
                                            foreach (var centerPointGroup in trimCurveSet.GroupBy(x => ((Arc)x.TrimCurve).Center, new XYZEqualityComparer()))
                                            {
                                                // A failure for one center drops only that center's
                                                // MP operation; the remaining centers still run. A
                                                // start reference added before the failure stays in
                                                // the list.
                                                try
                                                {
                                                    List<CurveAndLayers> drillLoop = centerPointGroup.ToList();
                                                    Arc arc = drillLoop[0].TrimCurve as Arc;

                                                    // The start reference comes first so that the MP
                                                    // operation that follows is issued under the
                                                    // round-loop command code.
                                                    operations2.Add(_operationsAnalyzer.CreateStartOperationRef(roundLoopTrimsConfiguration.CommandCode));
                                                    var addOper = new ComponentOperation
                                                    {
                                                        OperationType = ComponentOperationType.MP,
                                                        R = arc.Radius.ConvertToMillimetersFromApiWithRounding(_docH.Doc),
                                                    };
                                                    // Converts the arc center into part coordinates
                                                    // using the Left, Bottom and Back planes of
                                                    // frame.BP, before the millimetre conversion of each
                                                    // axis.
                                                    var pointOnPart = ModelParsingUtils.RecalculatePointByPlanes(arc.Center, frame.BP.Left, frame.BP.Bottom, frame.BP.Back);
                                                    addOper.lx = pointOnPart.X.ConvertToMillimetersFromApiWithRounding(_docH.Doc);
                                                    addOper.ly = pointOnPart.Y.ConvertToMillimetersFromApiWithRounding(_docH.Doc);
                                                    addOper.lz = pointOnPart.Z.ConvertToMillimetersFromApiWithRounding(_docH.Doc);
                                                    // As in TrimInnerLoopCurves, the depth sign is
                                                    // inverted for flipped exports.
                                                    int depthSign = combined.LayerType == LayerType.Core ? -1 : 1;
                                                    if (frame.ExportFlipped)
                                                        depthSign *= -1;

                                                    addOper.ControlIndex = roundLoopTrimsConfiguration.ControlCode;
                                                    // Worked sign: a non-core layer on a flipped export
                                                    // goes from 1 to -1, so a depth of 0.05 becomes a
                                                    // negative tz. A core layer on the same export ends
                                                    // up positive.
                                                    addOper.tz = (depthSign * drillLoop[0].Depth).ConvertToMillimetersFromApiWithRounding(_docH.Doc);
                                                    operations2.Add(addOper);
                                                }
                                                catch
                                                { }
                                            }

                                            // Set even if every center failed. Once this branch
                                            // has run for an all-arc set, the path-based cut below
                                            // is not tried for it.
                                            roundEdgeHolesAdded = true;
                                        }
                                    }

                                    // Otherwise the set is cut as a path, with the same
                                    // small-rectangle override as inner loops and the inner-side
                                    // item's settings.
                                    if (!roundEdgeHolesAdded)
                                    {
                                        var operationCode = innerSideLoopTrimsConfiguration.CommandCode;
                                        if (trimCurveSet.All(c => c.TrimCurve is Line && c.TrimCurve.ApproximateLength < combined.LayerConfiguration.RectangularHoleTrimOverrideSize))
                                            operationCode = combined.LayerConfiguration.RectangularHoleTrimOverrideSizeCommand;

                                        operations2 = TrimInnerLoopCurves(combined.Configuration, frame, frame.BP, combined, trimCurveSet, innerSideLoopTrimsConfiguration, operationCode, combined.LayerConfiguration.OvelerlappingRoundHolesCommandType);
                                    }

                                    // An empty result adds nothing and creates no key. Otherwise
                                    // the ranking and merging follow the rule used for inner
                                    // loops.
                                    if (!CollectionUtils.IsNullOrEmptyIList(operations2))
                                    {
                                        var minKey = operations2
                                            .Where(x => x.OperationType != ComponentOperationType.PSF && x.OperationType != ComponentOperationType.PSG && x.OperationType != ComponentOperationType.PSGRef && x.OperationType != ComponentOperationType.PAFRef)
                                            .Min(lx => lx.lx);

                                        if (operations.ContainsKey(minKey))
                                            operations[minKey].AddRange(operations2);
                                        else
                                            operations.Add(minKey, operations2);
                                    }
                                }
                            }

                            //Reorder
                            if (operations != null && operations.Count > 0)
                            {
                                // Sorted ascending by key. For example, groups keyed 350, 120 and
                                // 800 are rebuilt and then appended as 120, 350, 800. The
                                // operations inside each group keep the order in which they were
                                // added.
                                operations = operations.OrderBy(x => x.Key).ToDictionary(k => k.Key, v => v.Value);
                                foreach (var operGoup in operations)
                                {
                                    // Appends to the layer's existing Operations, so anything
                                    // already in that list stays ahead of the hole cuts.
                                    combined.Layer.Operations.AddRange(operGoup.Value);
                                }
                            }

                            // Bottom and top share one catch, so an exception in the bottom trim
                            // also skips the top trim. Left and right below have their own catch,
                            // and internal curves another.
                            try
                            {
                                // Only the first combined set of each side is trimmed. Later
                                // entries in BottomSideCurves or TopSideCurves are not read.
                                if (bottomTrimsConfiguration.Perform)
                                    if (combined.BottomSideCurves.IsNotEmpty())
                                    {
                                        // Side curves go to the layer as connected runs, each with
                                        // its own start reference.
                                        CollectSideTrimmingOperations(
                                            frame,
                                            bottomTrimsConfiguration,
                                            combined,
                                            combined.BottomSideCurves[0]);
                                    }

                                if (topTrimsConfiguration.Perform)
                                    if (combined.TopSideCurves.IsNotEmpty())
                                    {
                                        // Top uses the same helper as bottom, with the top item's
                                        // control, command and tilt values.
                                        CollectSideTrimmingOperations(
                                            frame,
                                            topTrimsConfiguration,
                                            combined,
                                            combined.TopSideCurves[0]);
                                    }
                            }
                            catch
                            { }

                            try
                            {
                                if (leftTrimsConfiguration.Perform)
                                    if (combined.LeftSidesCurves.IsNotEmpty())
                                    {
                                        // Left and right curves first lose every curve that lies
                                        // on a side plane of a full-width sheet. The trim is
                                        // skipped when nothing remains.
                                        List<CurveAndLayers> combinedCurves = FilterOutCurvesForNominalSheats(combined.LeftSidesCurves[0], combined.LayerConfiguration);
                                        if (combinedCurves.IsNotEmpty())
                                        {
                                            CollectSideTrimmingOperations(
                                                frame,
                                                leftTrimsConfiguration,
                                                combined,
                                                combinedCurves);
                                        }
                                    }

                                if (rightTrimsConfiguration.Perform)
                                    if (combined.RightSidesCurves.IsNotEmpty())
                                    {
                                        // Same filtering as the left side, using the right item's
                                        // settings for the cut.
                                        List<CurveAndLayers> combinedCurves = FilterOutCurvesForNominalSheats(combined.RightSidesCurves[0], combined.LayerConfiguration);
                                        if (combinedCurves.IsNotEmpty())
                                        {
                                            CollectSideTrimmingOperations(
                                                frame,
                                                rightTrimsConfiguration,
                                                combined,
                                                combinedCurves);
                                        }
                                    }
                            }
                            catch
                            { }

                            try
                            {
                                // Internal curves are trimmed only from the first combined set,
                                // and only when the internal item is performed.
                                if (combined.InternalCurves.IsNotEmpty() && internalTrimsConfiguration.Perform)
                                {

                                    // Each curve is cut on its own, so every curve receives its
                                    // own start reference and path. The control, command and tilt
                                    // values come from the left-side item.
                                    foreach (CurveAndLayers curveAndLayer in combined.InternalCurves[0])
                                    {
                                        List<ComponentOperation> operations1 = TrimByCurves(
                                                combined.Configuration,
                                                frame.BP,
                                                combined,
                                                new List<CurveAndLayers>() { curveAndLayer },
                                                leftTrimsConfiguration.ControlCode,
                                                leftTrimsConfiguration.CommandCode,
                                                leftTrimsConfiguration.TiltAngle
                                                );
                                        // A curve that yields no operations adds nothing, not even
                                        // its start reference.
                                        if (!CollectionUtils.IsNullOrEmptyIList(operations1))
                                        {
                                            combined.Layer.Operations.Add(
                                                _operationsAnalyzer.CreateStartOperationRef(leftTrimsConfiguration.CommandCode)
                                                );
                                            combined.Layer.Operations.AddRange(
                                                operations1
                                                );
                                        }
                                    }
                                }

                            }
                            catch
                            { }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Splits one side's curves into connected runs and emits each run as a separate path. Each
        /// path is a start reference with the item's command code, followed by the run's point and
        /// arc operations, appended straight to the layer. A run that yields no operations adds
        /// nothing, not even its start reference.
        /// </summary>
        private void CollectSideTrimmingOperations(
            Service.Frame.LayeredFrame.Parsed.IParsedHost frame, 
            SheetingTrimmingConfigItem trimmingConfig, 
            SheetLayersCombinedTrimmingInfo combined, 
            List<CurveAndLayers> combinedSideCurves)
        {
            var groupedCurves = GroupCurvesByConnected(combinedSideCurves);
            foreach (var groupCurves in groupedCurves)
            {
                List<ComponentOperation> operations = TrimByCurves(
                    combined.Configuration,
                    frame.BP,
                    combined,
                    groupCurves,
                    trimmingConfig.ControlCode,
                    trimmingConfig.CommandCode,
                    trimmingConfig.TiltAngle
                    );
                if (!CollectionUtils.IsNullOrEmptyIList(operations))
                {
                    combined.Layer.Operations.Add(
                        _operationsAnalyzer.CreateStartOperationRef(trimmingConfig.CommandCode)
                        );
                    combined.Layer.Operations.AddRange(
                        operations
                        );
                }
            }
        }

        /// <summary>
        /// To remove sheath panel parsed without faces and have same length as nominal
        /// </summary>
        private List<CurveAndLayers> FilterOutCurvesForNominalSheats(List<CurveAndLayers> curvesToTrim, SheetingTrimmingConfig advancedConfigSheetingTrimmingSettings)
        {
            // Keeps a curve when none of its sheets has L_by_Solids_PV at least
            // NominalSheathingWidth, or when none of those sheets has a side plane the curve lies
            // on. For example, a curve on an end face of a sheet that reaches the nominal width is
            // dropped, while the same curve over a shorter sheet is kept.
            try
            {
                List<CurveAndLayers> filteredSideCurves = new List<CurveAndLayers>();
                foreach (var curveAndLayers in curvesToTrim)
                {
                    // A null from GetAllSheats passes through ?. as a null list. That counts as
                    // empty, so the curve is kept.
                    List<IParsedSheat> sheats = curveAndLayers.GetAllSheats()?.FindAll(x => x.L_by_Solids_PV.IsMoreOrEqual(advancedConfigSheetingTrimmingSettings.NominalSheathingWidth));
                    if (CollectionUtils.IsNullOrEmptyIList(sheats))
                    {
                        filteredSideCurves.Add(curveAndLayers);
                        continue;
                    }
                    // The curve is kept only when it lies on no side plane of any of the
                    // qualifying sheets' BP. Otherwise it is silently omitted.
                    if (!sheats.Any(s => s.BP.LiesOnAnySidePlane(curveAndLayers.TrimCurve)))
                    {
                        filteredSideCurves.Add(curveAndLayers);
                        continue;
                    }
                }

                return filteredSideCurves;
            }
            catch (Exception)
            { }

            // Reached only after an exception. The unfiltered input is returned, so a failure
            // trims every curve rather than none.
            return curvesToTrim;
        }

        /// <summary>
        /// Is round hole curve
        /// </summary>
        public static bool IsRoundHole(List<CurveAndLayers> drillLoop)
        {
            // Delegates to the IsRoundHole extension on the bare trim curves. Any exception, for
            // example from a null list, yields false, which sends the caller to the
            // overlapping-holes path.
            try
            {
                return drillLoop.Select(x => x.TrimCurve).ToList().IsRoundHole();
            }
            catch (Exception)
            { }

            return false;
        }

        /// <summary>
        /// Return secuence curves
        /// </summary>
        public List<List<CurveAndLayers>> GroupCurvesByConnected(List<CurveAndLayers> curves)
        {
            // Cuts the list into runs in which each curve connects to the last curve of the
            // current run. Only neighbours are compared, so order matters. For example, A–B
            // connected, B–C not connected and C–D connected gives [[A,B],[C,D]].
            try
            {
                // A list with zero or one curve skips the scan and is returned wrapped as a single
                // group.
                if (curves.Count > 1)
                {
                    List<List<CurveAndLayers>> connectedCurvesSet = new List<List<CurveAndLayers>>();
                    List<CurveAndLayers> connectedCurveSet = new List<CurveAndLayers>() { curves[0] };
                    for (int i = 1; i < curves.Count; i++)
                    {
                        // A null from GetConnectionPoint means the two curves share no endpoint,
                        // which closes the current run and starts a new one.
                        if (CurveExtensions.GetConnectionPoint(connectedCurveSet.Last().TrimCurve, curves[i].TrimCurve) != null)
                            connectedCurveSet.Add(curves[i]);
                        else
                        {
                            connectedCurvesSet.Add(connectedCurveSet);
                            connectedCurveSet = new List<CurveAndLayers>() { curves[i] };
                        }
                    }

                    // The last run is added after the loop, because inside the loop a run is
                    // stored only when a break is found.
                    connectedCurvesSet.Add(connectedCurveSet);
                    return connectedCurvesSet;
                }

            }
            catch (Exception)
            {

            }

            // Also reached after an exception, so any failure returns the whole input as one
            // group.
            return new List<List<CurveAndLayers>>() { curves };
        }

        private List<CurveAndLayers> CorrectCurvesByControlCodeRouterBitPosition(LayerType layerType, bool exportFlipped, FrameVectors frameVectors, List<CurveAndLayers> curvesToTrim, int controlCode, BoundingPlanePosition trimmedSide)
        {
            BoundingPlanePosition planeToTrim = controlCode < 200 ? BoundingPlanePosition.Left : BoundingPlanePosition.Right;

            //Check center of all curves
            XYZ normal = frameVectors.Normal;

            // Dot product of curve and curve resulting vector from start to middle
            // vector1 = {x1,y1,z1} vector2 = {x2,y2,z2}
            // dot_produit = (x1 * x2 + y1 * y2 + z1 * z2)

            // If the dot product of two vectors is zero (0), then the two vectors are perpendicular to each other; if it is positive, the angle between the vectors is less than 90 degrees
            // If it is negative (less than 0), the angle between the vectors is bigger than 90 degrees.
            // When (vector1.dot_produit(vector2) > 0), that means this two vector are turning in the same side.
            // When (vector1.dot_produit(vector2) < 0), that means this two vector are turning in the opposite side.
            // To check the third vector from start to middle
            try
            {
                XYZ startMiddlePointVecor = null;
                if (trimmedSide == BoundingPlanePosition.Invalid)
                {
                    XYZ curvesCenter = curvesToTrim.Select(x => x.TrimCurve).ToList().GetAllPoints().GetDistinctPoints().GetMiddlePoint();
                    startMiddlePointVecor = curvesToTrim[0].TrimCurve.EndPoint(0).GetVector(curvesCenter);
                }
                else
                {
                    XYZ normaToCheckByPlanePosition = null;
                    switch (trimmedSide)
                    {
                        case BoundingPlanePosition.Left: normaToCheckByPlanePosition = frameVectors.LeftToRight.Negate(); break;
                        case BoundingPlanePosition.Right: normaToCheckByPlanePosition = frameVectors.LeftToRight; break;
                        case BoundingPlanePosition.Bottom: normaToCheckByPlanePosition = frameVectors.BottomToTop.Negate(); break;
                        case BoundingPlanePosition.Top: normaToCheckByPlanePosition = frameVectors.BottomToTop; break;
                        default: break;
                    }

                    XYZ normalEndPoint = curvesToTrim[0].TrimCurve.EndPoint(0) + normaToCheckByPlanePosition * 100;
                    startMiddlePointVecor = curvesToTrim[0].TrimCurve.EndPoint(0).GetVector(normalEndPoint);
                }

                bool reverse = curvesToTrim[0].TrimCurve.Direction().IsOnLeft(startMiddlePointVecor, normal);

                if (planeToTrim == BoundingPlanePosition.Left && !reverse)
                    curvesToTrim = ReverseCurves(curvesToTrim);
                else if (planeToTrim == BoundingPlanePosition.Right && reverse)
                    curvesToTrim = ReverseCurves(curvesToTrim);
            }
            catch (Exception)
            { }

            return curvesToTrim;
        }

        private List<CurveAndLayers> ReverseCurves(List<CurveAndLayers> combineCurves)
        {
            try
            {
                List<CurveAndLayers> reversedCurves = combineCurves.Select(x => x).ToList();

                reversedCurves.Reverse();

                foreach (var reversed in reversedCurves)
                {
                    reversed.TrimCurve = reversed.TrimCurve.CreateReversed();
                }

                return reversedCurves;
            }
            catch (Exception)
            { }

            return combineCurves;
        }

        private List<SheetLayersCombinedTrimmingInfo> CombineLayersAndCurves(
            FrameAnalyzerConfiguration frameAnalyzerConfig,
            List<SheetLayerTrimmingCurve> layersTrimCurves
            )
        {
            // Builds one entry per non-empty layer in the given top-to-bottom order. For each
            // position whose item is performed and has curves, it calls a combiner that also
            // removes matched curves from deeper layers. Those deeper layers, handled later in
            // this same loop, see only what was not merged upward.
            List<SheetLayersCombinedTrimmingInfo> combinedLayersTrimInfo = new List<SheetLayersCombinedTrimmingInfo>();

            try
            {
                for (var layerorder = 0; layerorder < layersTrimCurves.Count; layerorder++)
                {
                    // Layers marked IsEmpty get no entry at all.
                    if (layersTrimCurves[layerorder].IsEmpty) continue;

                    // Settings are chosen by layer type and by the SheathinIndexFromCore of the
                    // paneling layer's first layer, so each layer position can have its own items.
                    SheetingTrimmingConfig advancedConfigSheetingTrimmingSettings =
                        frameAnalyzerConfig.AdvancedConfig.SheathingTrimmingSettings.GetConfigurationByLayerIndex(
                            layersTrimCurves[layerorder].LayerType,
                            layersTrimCurves[layerorder].PanelingLayer.FirstLayer().SheathinIndexFromCore
                            );

                    //We need full complexity of output here for connect all layers
                    SheetingTrimmingConfigItem innerTrimsConfiguration = advancedConfigSheetingTrimmingSettings.GetConfigItem(SheetingTrimmingPosition.InnerLoops);
                    SheetingTrimmingConfigItem bottomTrimsConfiguration = advancedConfigSheetingTrimmingSettings.GetConfigItem(SheetingTrimmingPosition.BottomSide);
                    SheetingTrimmingConfigItem topTrimsConfiguration = advancedConfigSheetingTrimmingSettings.GetConfigItem(SheetingTrimmingPosition.TopSide);
                    SheetingTrimmingConfigItem leftTrimsConfiguration = advancedConfigSheetingTrimmingSettings.GetConfigItem(SheetingTrimmingPosition.LeftSide);
                    SheetingTrimmingConfigItem rightTrimsConfiguration = advancedConfigSheetingTrimmingSettings.GetConfigItem(SheetingTrimmingPosition.RightSide);
                    SheetingTrimmingConfigItem roundLoopTrimsConfiguration = advancedConfigSheetingTrimmingSettings.GetConfigItem(SheetingTrimmingPosition.RoundLoops);
                    SheetingTrimmingConfigItem innerSideLoopTrimsConfiguration = advancedConfigSheetingTrimmingSettings.GetConfigItem(SheetingTrimmingPosition.InnerSideLoops);
                    SheetingTrimmingConfigItem internalTrimsConfiguration = advancedConfigSheetingTrimmingSettings.GetConfigItem(SheetingTrimmingPosition.Internal);

                    // Configuration holds the layer's FrameAnalyzerConfiguration, which the trim
                    // methods receive. LayerConfiguration holds the sheathing settings that
                    // CombineTrimmingOperationsBetweenLayers reads its items from.
                    SheetLayersCombinedTrimmingInfo combined = new SheetLayersCombinedTrimmingInfo
                    {
                        LayerType = layersTrimCurves[layerorder].LayerType,
                        LayerPlane = layersTrimCurves[layerorder].LayerPlane,
                        Layer = layersTrimCurves[layerorder].Layer,
                        PanelingLayer = layersTrimCurves[layerorder].PanelingLayer,
                        Configuration = layersTrimCurves[layerorder].LayerConfiguration,
                        LayerConfiguration = advancedConfigSheetingTrimmingSettings
                    };

                    // The [0] index assumes the side has at least one set. An empty set list
                    // throws, and the catch returns only the entries built before this layer.
                    if (leftTrimsConfiguration.Perform && layersTrimCurves[layerorder].ContourCurves[SheetingTrimmingPosition.LeftSide][0].IsNotNullOrEmptyIList())
                        combined.LeftSidesCurves =
                            CombineCurvesByTrimCategoryBetweenLayers(
                                leftTrimsConfiguration,
                                layersTrimCurves,
                                layerorder);

                    // Each side is checked on its own set list, so a layer can have right trims
                    // without left trims.
                    if (rightTrimsConfiguration.Perform && layersTrimCurves[layerorder].ContourCurves[SheetingTrimmingPosition.RightSide][0].IsNotNullOrEmptyIList())
                        combined.RightSidesCurves =
                            CombineCurvesByTrimCategoryBetweenLayers(
                                rightTrimsConfiguration,
                                layersTrimCurves,
                                layerorder);

                    if (bottomTrimsConfiguration.Perform && layersTrimCurves[layerorder].ContourCurves[SheetingTrimmingPosition.BottomSide][0].IsNotNullOrEmptyIList())
                        combined.BottomSideCurves =
                            CombineCurvesByTrimCategoryBetweenLayers(
                                bottomTrimsConfiguration,
                                layersTrimCurves,
                                layerorder);

                    // Top curves are combined in the same way as bottom curves. Combining still
                    // runs when the first set exists, even if later sets are empty.
                    if (topTrimsConfiguration.Perform && layersTrimCurves[layerorder].ContourCurves[SheetingTrimmingPosition.TopSide][0].IsNotNullOrEmptyIList())
                        combined.TopSideCurves =
                            CombineCurvesByTrimCategoryBetweenLayers(
                                topTrimsConfiguration,
                                layersTrimCurves,
                                layerorder);

                    // Loop categories test every set, not only the first, because a layer can
                    // carry many separate holes.
                    if (innerSideLoopTrimsConfiguration.Perform)
                        if (layersTrimCurves[layerorder].ContourCurves[SheetingTrimmingPosition.InnerSideLoops].Any(loop => loop.IsNotNullOrEmptyIList()))
                            combined.InnerSideLoopsCurves =
                                CombineCurvesByTrimCategoryBetweenLayers(
                                    innerSideLoopTrimsConfiguration,
                                    layersTrimCurves,
                                    layerorder);

                    // Inner loops use the generic combiner, which matches curves in deeper layers
                    // by their projected shape.
                    if (innerTrimsConfiguration.Perform)
                        if (layersTrimCurves[layerorder].ContourCurves[SheetingTrimmingPosition.InnerLoops].Any(loop => loop.IsNotNullOrEmptyIList()))
                            combined.InnerLoopsCurves =
                                CombineCurvesByTrimCategoryBetweenLayers(
                                    innerTrimsConfiguration,
                                    layersTrimCurves,
                                    layerorder);

                    if (roundLoopTrimsConfiguration.Perform)
                        if (layersTrimCurves[layerorder].ContourCurves[SheetingTrimmingPosition.RoundLoops].Any(loop => loop.IsNotNullOrEmptyIList()))
                            if (layersTrimCurves[layerorder].Layer.HostedCuts.Any(x => x.Type == CutType.Drill))  // To treat round edge curves like round hole using Jamb layers, or don't treate single round holes as a part of round loop
                            {
                                // The drill-aware combiner matches arcs in deeper layers by the
                                // drill's axis rather than by projected shape. Round holes whose
                                // radius differs between layers can therefore still merge.
                                combined.RoundLoopsCurves = CombineCurvesByTrimCategoryBetweenLayersByHostedDrillCuts(
                                                roundLoopTrimsConfiguration,
                                                layersTrimCurves,
                                                layerorder);
                            }
                            else
                            {
                                // Without hosted drill cuts, round loops are matched by projected
                                // shape like the other categories.
                                combined.RoundLoopsCurves = CombineCurvesByTrimCategoryBetweenLayers(
                                                roundLoopTrimsConfiguration,
                                                layersTrimCurves,
                                                layerorder);
                            }

                    // Internal curves follow the same rule as the sides: they are combined only
                    // when the first set holds curves.
                    if (internalTrimsConfiguration.Perform && layersTrimCurves[layerorder].ContourCurves[SheetingTrimmingPosition.Internal][0].IsNotNullOrEmptyIList())
                        combined.InternalCurves =
                            CombineCurvesByTrimCategoryBetweenLayers(
                                internalTrimsConfiguration,
                                layersTrimCurves,
                                layerorder);

                    // Added even when every category stayed empty. The caller then visits the
                    // layer but finds nothing to perform.
                    combinedLayersTrimInfo.Add(combined);
                }
            }
            catch
            { }

            return combinedLayersTrimInfo;
        }

        private List<List<CurveAndLayers>> CombineCurvesByTrimCategoryBetweenLayersByHostedDrillCuts(
            SheetingTrimmingConfigItem sheetingTrimmingConfigItem,
            List<SheetLayerTrimmingCurve> layersTrimCurves,
            int startFromLayerIndex)
        {
            // Handles each contour set of the start layer in turn. If every arc center lies within
            // 0.001 of some hosted drill's axis, each arc becomes its own entry carrying that
            // drill's depth and is merged with arcs on the same axis in deeper layers. Otherwise
            // the set goes through AnalyzeCurveLoops. Sets that produce nothing are left out.
            List<List<CurveAndLayers>> resultSets = new List<List<CurveAndLayers>>();

            try
            {
                // Cast<DrillCut> throws if a Drill-typed cut is not a DrillCut. The catch then
                // returns the sets built so far, which are none at this point.
                List<DrillCut> drillCuts = layersTrimCurves[startFromLayerIndex].Layer.HostedCuts.FindAll(x => x.Type == CutType.Drill).Cast<DrillCut>().ToList();
                foreach (List<Curve> trimCurveSet in layersTrimCurves[startFromLayerIndex].ContourCurves[sheetingTrimmingConfigItem.Position])
                {
                    if (trimCurveSet.IsEmpty()) continue;

                    // Filled only by the local function below. It stays empty when not every
                    // center lies on a drill axis.
                    List<CurveAndLayers> resultTrimSet = new List<CurveAndLayers>();
                    // The cast to Arc throws for a non-arc curve. That ends the whole method
                    // through the outer catch, keeping only the sets already added.
                    if (trimCurveSet.All(arc => drillCuts.Any(cut => cut.Axis.IsOnCurve(((Arc)arc).Center, 0.001))))
                    {
                        CheckAnotherLayersAndAddCurvesOfRoundLoops();
                    }

                    // Also reached when the drill branch ran but produced nothing, so the generic
                    // matching is the fallback.
                    if (resultTrimSet.IsEmpty())
                    {
                        resultTrimSet = AnalyzeCurveLoops(
                            sheetingTrimmingConfigItem,
                            layersTrimCurves,
                            startFromLayerIndex,
                            trimCurveSet);
                    }

                    // Empty results are dropped, so the caller only ever receives loops with at
                    // least one entry.
                    if (resultTrimSet.IsNotNullOrEmptyIList())
                    {
                        resultSets.Add(resultTrimSet);
                    }

                    #region local fuctions

                    // Local function that reads trimCurveSet, drillCuts and the enclosing
                    // parameters and fills resultTrimSet, all captured from the enclosing method.
                    void CheckAnotherLayersAndAddCurvesOfRoundLoops()
                    {
                        foreach (var trimCurve in trimCurveSet)
                        {
                            // Find returns the first drill whose axis holds this center. Every arc
                            // of the set is known to have one, because of the All check that
                            // guards this call.
                            DrillCut drill = drillCuts.Find(cut => cut.Axis.IsOnCurve(((Arc)trimCurve).Center, 0.001));
                            var curveAndLayers = new CurveAndLayers();
                            curveAndLayers.Layers.Add(layersTrimCurves[startFromLayerIndex].Layer);
                            curveAndLayers.PanelingLayers.Add(layersTrimCurves[startFromLayerIndex].PanelingLayer);
                            curveAndLayers.TrimCurve = trimCurve;
                            // Depth comes from the drill, not from the layer, so the operation
                            // later built from this entry uses the drill's depth.
                            curveAndLayers.Depth = drill.Depth;

                            //Combine curves between layers
                            if (sheetingTrimmingConfigItem.CombineTrimmingBetweenLayers)
                            {
                                // Unlike AnalyzeCurveLoops, this scan never stops early at a layer
                                // without matches; it visits every deeper layer.
                                for (int nextLayerIndex = startFromLayerIndex + 1; nextLayerIndex < layersTrimCurves.Count; nextLayerIndex++)
                                {
                                    foreach (List<Curve> nextLayerTrimCurveSet in layersTrimCurves[nextLayerIndex].ContourCurves[sheetingTrimmingConfigItem.Position])
                                    {
                                        if (nextLayerTrimCurveSet.IsEmpty()) continue;
                                        // Reads the deeper layer's own item for the same position,
                                        // from that layer's own configuration.
                                        SheetingTrimmingConfigItem nextLawereConfigItem = layersTrimCurves[nextLayerIndex].LayerConfiguration.AdvancedConfig.SheathingTrimmingSettings.GetConfigurationByLayerIndex(
                                            layersTrimCurves[nextLayerIndex].LayerType,
                                            layersTrimCurves[nextLayerIndex].PanelingLayer.FirstLayer().SheathinIndexFromCore)
                                            .GetConfigItem(sheetingTrimmingConfigItem.Position);
                                        // The break leaves only this layer's set loop, when the
                                        // deeper layer neither combines nor has an equal item. The
                                        // next deeper layer is still checked.
                                        if (!nextLawereConfigItem.CombineTrimmingBetweenLayers && !sheetingTrimmingConfigItem.AreConfigItemEqual(nextLawereConfigItem)) break;
                                        foreach (Curve trimNextCurve in nextLayerTrimCurveSet)
                                        {
                                            // Any arc on the same drill axis matches, whatever its
                                            // radius.
                                            if (drill.Axis.IsOnCurve(((Arc)trimNextCurve).Center, 0.001))
                                            {
                                                curveAndLayers.Layers.Add(layersTrimCurves[nextLayerIndex].Layer);
                                                curveAndLayers.PanelingLayers.Add(layersTrimCurves[nextLayerIndex].PanelingLayer);
                                                curveAndLayers.CombinedCurves.Add(trimNextCurve);
                                            }
                                        }

                                        if (!curveAndLayers.CombinedCurves.IsNullOrEmptyIList())
                                        {
                                            // Matched curves are removed from every set of that
                                            // deeper layer, so CombineLayersAndCurves will not
                                            // emit them again when it reaches that layer. Matching
                                            // ignores direction and uses a 0.0001 tolerance.
                                            layersTrimCurves[nextLayerIndex].ContourCurves[sheetingTrimmingConfigItem.Position].ForEach(set =>
                                                set.RemoveAll(x =>
                                                    curveAndLayers.CombinedCurves.Any(c => CurveExtensions.AreEqualInAnyDirection(c, x, 0.0001))));
                                        }
                                    }
                                }
                            }
                            resultTrimSet.Add(curveAndLayers);
                        }
                    }

                    #endregion
                }
            }
            catch
            { }

            return resultSets;
        }

        private List<List<CurveAndLayers>> CombineCurvesByTrimCategoryBetweenLayers(
            SheetingTrimmingConfigItem sheetingTrimmingConfigItem,
            List<SheetLayerTrimmingCurve> layersTrimCurves, 
            int startFromLayerIndex)
        {
            // Generic combiner: each non-empty set of the start layer for the item's position is
            // expanded by AnalyzeCurveLoops. Each non-empty result becomes one loop.
            List<List<CurveAndLayers>> resultSets = new List<List<CurveAndLayers>>();

            try
            {
                // Sets are read from the start layer only. Deeper layers are reached through
                // AnalyzeCurveLoops, which may also shrink their sets.
                foreach (List<Curve> trimCurveSet in layersTrimCurves[startFromLayerIndex].ContourCurves[sheetingTrimmingConfigItem.Position])
                {
                    if (trimCurveSet.IsNullOrEmptyIList()) continue;
                    List<CurveAndLayers> resultTrimSet = AnalyzeCurveLoops(
                            sheetingTrimmingConfigItem,
                            layersTrimCurves,
                            startFromLayerIndex,
                            trimCurveSet);
                    if (resultTrimSet.IsNotNullOrEmptyIList())
                    {
                        resultSets.Add(resultTrimSet);
                    }
                }
            }
            catch
            { }

            return resultSets;
        }

        private List<CurveAndLayers> AnalyzeCurveLoops(
            SheetingTrimmingConfigItem sheetingTrimmingConfigItem,
            List<SheetLayerTrimmingCurve> layersTrimCurves,
            int startFromLayerIndex,
            List<Curve> trimCurveSet)
        {
            // Makes one CurveAndLayers per curve, starting with the start layer. When the item
            // allows combining, it adds deeper layers whose curve, projected onto the start
            // layer's plane, equals this curve's projection in either direction.
            List<CurveAndLayers> resultSets = new List<CurveAndLayers>();

            try
            {
                // The start layer's plane is the common reference, so curves of stacked layers at
                // different heights can compare equal.
                Plane layerPlane = layersTrimCurves[startFromLayerIndex].LayerPlane;

                foreach (var trimCurve in trimCurveSet)
                {
                    var curveAndLayers = new CurveAndLayers();
                    curveAndLayers.Layers.Add(layersTrimCurves[startFromLayerIndex].Layer);
                    curveAndLayers.PanelingLayers.Add(layersTrimCurves[startFromLayerIndex].PanelingLayer);
                    curveAndLayers.TrimCurve = trimCurve;

                    // Projects a clone, so the stored TrimCurve keeps its original position for
                    // the cut.
                    Curve trimCurvePlnaed = layerPlane.Project(trimCurve.Clone());

                    //Combine curves between layers
                    if (sheetingTrimmingConfigItem.CombineTrimmingBetweenLayers)
                    {
                        // Walks deeper layers in order. The accumulated matches decide below
                        // whether the walk continues.
                        for (int nextLayerIndex = startFromLayerIndex + 1; nextLayerIndex < layersTrimCurves.Count; nextLayerIndex++)
                        {
                            foreach (List<Curve> nextLayerTrimCurveSet in layersTrimCurves[nextLayerIndex].ContourCurves[sheetingTrimmingConfigItem.Position])
                            {
                                if (nextLayerTrimCurveSet.IsEmpty()) continue;
                                // Reads the deeper layer's item for the same position from its own
                                // configuration, so mixed settings can stop the merge.
                                SheetingTrimmingConfigItem nextLawereConfigItem = layersTrimCurves[nextLayerIndex].LayerConfiguration.AdvancedConfig.SheathingTrimmingSettings.GetConfigurationByLayerIndex(
                                    layersTrimCurves[nextLayerIndex].LayerType,
                                    layersTrimCurves[nextLayerIndex].PanelingLayer.FirstLayer().SheathinIndexFromCore)
                                    .GetConfigItem(sheetingTrimmingConfigItem.Position);
                                // Leaves only this layer's set loop when the deeper layer neither
                                // combines nor has an equal item. Whether to go deeper is decided
                                // after the loop.
                                if (!nextLawereConfigItem.CombineTrimmingBetweenLayers && !sheetingTrimmingConfigItem.AreConfigItemEqual(nextLawereConfigItem)) break;
                                foreach (Curve trimNextCurve in nextLayerTrimCurveSet)
                                {
                                    // The deeper curve is projected onto the start layer's plane
                                    // as well, then compared in either direction with a 0.0001
                                    // tolerance.
                                    if (trimCurvePlnaed.AreEqualInAnyDirection(layerPlane.Project(trimNextCurve.Clone()), 0.0001))
                                    {
                                        curveAndLayers.Layers.Add(layersTrimCurves[nextLayerIndex].Layer);
                                        curveAndLayers.PanelingLayers.Add(layersTrimCurves[nextLayerIndex].PanelingLayer);
                                        curveAndLayers.CombinedCurves.Add(trimNextCurve);
                                    }
                                }

                                // CombinedCurves holds matches from every layer visited so far,
                                // and all of them are removed from this layer's sets.
                                if (!curveAndLayers.CombinedCurves.IsNullOrEmptyIList())
                                {
                                    layersTrimCurves[nextLayerIndex].ContourCurves[sheetingTrimmingConfigItem.Position].ForEach(set =>
                                        set.RemoveAll(x =>
                                            curveAndLayers.CombinedCurves.Any(c => CurveExtensions.AreEqualInAnyDirection(c, x, 0.0001))));
                                }
                            }

                            // Stops going deeper at the first layer reached with nothing matched
                            // yet. Because CombinedCurves accumulates, once any deeper layer
                            // matches, every later layer is scanned. For example, with layers 0 to
                            // 3 and no match in layer 1, layers 2 and 3 are never checked for this
                            // curve.
                            if (curveAndLayers.CombinedCurves.IsNullOrEmptyIList()) break;
                        }
                    }

                    // Added even without matches, so every curve of the set appears once in the
                    // result.
                    resultSets.Add(curveAndLayers);
                }
            }
            catch
            { }

            return resultSets;
        }

        /// <summary>
        /// Trim inner contours holes (Windows, Doors and etc.) and round lopps and curve lopps
        /// </summary>
        private List<ComponentOperation> TrimInnerLoopCurves(
            FrameAnalyzerConfiguration frameAnalyzerConfig,
            Service.Frame.LayeredFrame.Parsed.IParsedHost frame,
            BoundingPlanes bp,
            SheetLayersCombinedTrimmingInfo combinedL,
            List<CurveAndLayers> curves,
            SheetingTrimmingConfigItem trimmingConfig,
            TrimmingOperationType commandCode,
            RoundOvelappingHolesOperationType roundHolesCommand)
        {
            // Chooses between one hole operation per center and path cutting. All-arc curves with
            // a Separate... command type give one operation per arc center. Every other case is
            // cut as a path twice: a start reference plus the path, then a protected-area
            // operation and the same path again.
            List<ComponentOperation> operations = new List<ComponentOperation>();
            if (curves.All(c => c.TrimCurve is Arc))
            {
                //if overlapping rounds curves we heed to group them by same center and remember depth of cut
                if (roundHolesCommand == RoundOvelappingHolesOperationType.SeparateCorrectedPAFOperationWithExternalRadius
                    || roundHolesCommand == RoundOvelappingHolesOperationType.SeparateCorrectedPAFOperationWithInternalRadius)
                {
                    // Groups arcs by center so that overlapping arc pieces of one hole produce one
                    // operation. Only the first arc of each group supplies the radius and depth.
                    foreach (var centerPointGroup in curves.GroupBy(x => ((Arc)x.TrimCurve).Center, new XYZEqualityComparer()))
                    {
                        // A failure drops only that center. A start reference already added for it
                        // stays in the list.
                        try
                        {
                            List<CurveAndLayers> drillLoop = centerPointGroup.ToList();

                            Arc arc = drillLoop[0].TrimCurve as Arc;

                            // Only the external-radius variant gets a start reference. The
                            // internal-radius variant emits its PSA operation on its own.
                            if (roundHolesCommand == RoundOvelappingHolesOperationType.SeparateCorrectedPAFOperationWithExternalRadius)
                            {
                                operations.Add(_operationsAnalyzer.CreateStartOperationRef(commandCode));
                            }

                            // External-radius holes become PAFCorr operations and internal-radius
                            // holes become PSA operations, both carrying the rounded millimetre
                            // radius.
                            var addOper = new ComponentOperation
                            {
                                OperationType = roundHolesCommand == RoundOvelappingHolesOperationType.SeparateCorrectedPAFOperationWithExternalRadius ?
                                    ComponentOperationType.PAFCorr :
                                    ComponentOperationType.PSA,
                                R = arc.Radius.ConvertToMillimetersFromApiWithRounding(_docH.Doc),
                            };

                            // D is derived from the already rounded R, so R 12.5 gives D 25.
                            addOper.D = addOper.R * 2;
                            // Point conversion uses the Left, Bottom and Back planes of frame.BP,
                            // as in the inner-side MP branch, regardless of the bp argument.
                            var pointOnPart = ModelParsingUtils.RecalculatePointByPlanes(arc.Center, frame.BP.Left, frame.BP.Bottom, frame.BP.Back);
                            addOper.lx = pointOnPart.X.ConvertToMillimetersFromApiWithRounding(_docH.Doc);
                            addOper.ly = pointOnPart.Y.ConvertToMillimetersFromApiWithRounding(_docH.Doc);
                            addOper.lz = pointOnPart.Z.ConvertToMillimetersFromApiWithRounding(_docH.Doc);
                            // Core layers start at -1 and others at 1. Here the flip flag is read
                            // from frame.ExportFlipped.
                            int depthSign = combinedL.LayerType == LayerType.Core ? -1 : 1;

                            if (frame.ExportFlipped)
                                depthSign *= -1;

                            addOper.ControlIndex = trimmingConfig.ControlCode;
                            // Depth is taken from the group's first arc and converted with the
                            // sign applied. For example, 0.04 on a core layer of an unflipped
                            // export gives a negative tz.
                            addOper.tz = (depthSign * drillLoop[0].Depth).ConvertToMillimetersFromApiWithRounding(_docH.Doc);
                            operations.Add(addOper);
                        }
                        catch
                        { }
                    }
                }
                else
                {
                    // All-arc curves with any other command type are cut as arc paths through
                    // TrimByCurves.
                    List<ComponentOperation> operations1 = TrimByCurves(
                                frameAnalyzerConfig,
                                bp,
                                combinedL,
                                curves,
                                trimmingConfig.ControlCode,
                                commandCode,
                                trimmingConfig.TiltAngle);
                    // An empty first pass adds no start reference and no second pass. The result
                    // is then empty, and the caller skips the loop.
                    if (!CollectionUtils.IsNullOrEmptyIList(operations1))
                    {
                        operations.Add(
                            _operationsAnalyzer.CreateStartOperationRef(commandCode)
                        );
                        operations.AddRange(
                            operations1
                        );
                        // The protected-area operation separates the first path from the second
                        // one.
                        operations.Add(
                            _operationsAnalyzer.CreateProtectedAreaOperation()
                        );
                        // Called with the same inputs as the first pass, so the path after the
                        // protected-area operation repeats the first one.
                        List<ComponentOperation> operations2 = TrimByCurves(
                                frameAnalyzerConfig,
                                bp,
                                combinedL,
                                curves,
                                trimmingConfig.ControlCode,
                                commandCode,
                                trimmingConfig.TiltAngle);
                        operations.AddRange(
                            operations2
                        );
                    }
                }
            }
            else
            {
                // Loops that contain any non-arc curve are always cut as a path, in the same
                // two-pass form as above.
                List<ComponentOperation> operations1 = TrimByCurves(
                                frameAnalyzerConfig,
                                bp,
                                combinedL,
                                curves,
                                trimmingConfig.ControlCode,
                                commandCode,
                                trimmingConfig.TiltAngle);
                // An empty first pass returns an empty list, so the caller neither ranks nor
                // appends this loop.
                if (!CollectionUtils.IsNullOrEmptyIList(operations1))
                {
                    operations.Add(
                        _operationsAnalyzer.CreateStartOperationRef(commandCode)
                    );
                    operations.AddRange(
                        operations1
                    );
                    operations.Add(
                        _operationsAnalyzer.CreateProtectedAreaOperation()
                    );
                    List<ComponentOperation> operations2 = TrimByCurves(
                            frameAnalyzerConfig,
                            bp,
                            combinedL,
                            curves,
                            trimmingConfig.ControlCode,
                            commandCode,
                            trimmingConfig.TiltAngle);
                    operations.AddRange(
                        operations2
                    );
                }
            }

            return operations;
        }

        private List<ComponentOperation> TrimByCurves(
            FrameAnalyzerConfiguration frameAnalyzerConfig,
            BoundingPlanes bp,
            SheetLayersCombinedTrimmingInfo combinedL,
            List<CurveAndLayers> curves,
            int controlCode,
            TrimmingOperationType commandCode,
            double tiltAngle)
        {
            // Walks the curves in order. It emits a point operation for each new start point, two
            // arc operations for each arc and a point for each new line end, skipping any point
            // already emitted. A closed loop ends with a point back at the first emitted point.
            // Exceptions return what was built so far.
            List<ComponentOperation> operations = new List<ComponentOperation>();
            try
            {
                // Worked signs: a flipped export with a non-core layer gives exportFlippedSign 1
                // and depthSign -1. A core layer on a flipped export gives -1 and 1. Without a
                // flip, exportFlippedSign is -1, and depthSign is 1 for non-core layers and -1 for
                // core layers.
                int exportFlippedSign = frameAnalyzerConfig.ExportConfig.FrameElementsConfig.ExportFlipped && combinedL.LayerType != LayerType.Core ? 1 : -1;
                int depthSign = combinedL.LayerType == LayerType.Core ? -1 : 1;
                if (frameAnalyzerConfig.ExportConfig.FrameElementsConfig.ExportFlipped)
                    depthSign *= -1;
                //For PA (the head goes to the limit of the material size 
                //	or the end of the PA instruction, accordingly)
                bool loopIsClosed = CurveUtils.CheckIfLoopIsClosed(curves.Select(c => c.TrimCurve).ToList(), null, _tolerance);

                // Every emitted point is recorded, and a point is skipped if it matches any
                // earlier one, not just the previous one. For example, a loop A→B→C→A emits A, B
                // and C, and the closing A comes only from the final closed-loop step.
                List<XYZ> insertedPoints = new List<XYZ>();
                // The tilt is converted once here and shared by every operation of the path.
                double tiltInDegrees = tiltAngle.ConvertToDecimalDegreesFromApiWithRounding(_docH.Doc);
                foreach (CurveAndLayers curveAndLayer in curves)
                {
                    // Skips the start point when an equal point within _tolerance was already
                    // emitted, so a connected chain does not repeat shared corners.
                    if (!insertedPoints.Any(x => PointUtils.IsTwoPointsEqualByDoubleComparison(x, CurveUtils.GetEndPoint(curveAndLayer.TrimCurve, 0), _tolerance)))
                    {
                        // Each operation receives the curve's depth twice: once scaled by
                        // exportFlippedSign and once by depthSign.
                        operations.Add(
                            _operationsAnalyzer.CalculatePPOperationForPoint(
                                _docH.Doc,
                                bp,
                                CurveUtils.GetEndPoint(curveAndLayer.TrimCurve, 0),
                                combinedL.LayerPlane,
                                exportFlippedSign * curveAndLayer.Depth,
                                depthSign * curveAndLayer.Depth,
                                controlCode,
                                tiltInDegrees)
                        );
                        insertedPoints.Add(CurveUtils.GetEndPoint(curveAndLayer.TrimCurve, 0));
                    }

                    // Arcs are split at their middle point and sent as two arc operations. The
                    // first ends at the middle point and the second at endPoint2. If the split
                    // yields nothing, the whole arc is passed to both; with a single piece, that
                    // piece is passed to both.
                    if (curveAndLayer.TrimCurve is Arc)
                    {
                        Arc curveArc = curveAndLayer.TrimCurve as Arc;

                        XYZ middlePoint =
                            curveAndLayer.TrimCurve.MiddlePoint();

                        // The split uses the same middle point that the first arc operation
                        // receives as its end.
                        List<Curve> _2Curves = curveAndLayer.TrimCurve.SplitCurve(middlePoint);

                        if (!CollectionUtils.IsNullOrEmptyIList(_2Curves) && _2Curves.Count > 0)
                            curveArc = _2Curves[0] as Arc;

                        operations.Add(
                            _operationsAnalyzer.CreateArcOperation(
                                _docH.Doc,
                                bp,
                                curveArc,
                                middlePoint,
                                exportFlippedSign * curveAndLayer.Depth,
                                depthSign * curveAndLayer.Depth,
                                controlCode,
                                tiltInDegrees,
                                WUPArcType.Invalid
                                ));

                        if (!CollectionUtils.IsNullOrEmptyIList(_2Curves) && _2Curves.Count > 1)
                            curveArc = _2Curves[1] as Arc;

                        // endPoint2 is the first point from GetCurvePoints that differs from the
                        // last recorded point, which is normally this arc's start.
                        XYZ endPoint2 = CurveUtils.GetCurvePoints(curveAndLayer.TrimCurve, false, false)
                            .Find(x => !PointUtils.IsTwoPointsEqualByDoubleComparison(x, insertedPoints.Last(), _tolerance));

                        operations.Add(
                            _operationsAnalyzer.CreateArcOperation(
                                _docH.Doc,
                                bp,
                                curveArc,
                                endPoint2,
                                exportFlippedSign * curveAndLayer.Depth,
                                depthSign * curveAndLayer.Depth,
                                controlCode,
                                tiltInDegrees,
                                WUPArcType.Invalid
                                ));

                        // Recorded so that a following curve starting here gets no duplicate point
                        // operation.
                        insertedPoints.Add(endPoint2);
                    }
                    else if (!insertedPoints.Any(x => PointUtils.IsTwoPointsEqualByDoubleComparison(x, CurveUtils.GetEndPoint(curveAndLayer.TrimCurve, 1), _tolerance)))
                    {
                        // Line ends are emitted only if not already present. A line that closes
                        // onto the first point therefore relies on the closed-loop step below.
                        operations.Add(_operationsAnalyzer.CalculatePPOperationForPoint(
                            _docH.Doc,
                            bp,
                            CurveUtils.GetEndPoint(curveAndLayer.TrimCurve, 1),
                            combinedL.LayerPlane,
                            exportFlippedSign * curveAndLayer.Depth,
                            depthSign * curveAndLayer.Depth,
                            controlCode,
                            tiltInDegrees));
                        insertedPoints.Add(CurveUtils.GetEndPoint(curveAndLayer.TrimCurve, 1));
                    }
                }

                // Closing the loop reuses the first curve's depth for the return point to
                // insertedPoints[0].
                if (loopIsClosed)
                {
                    operations.Add(_operationsAnalyzer.CalculatePPOperationForPoint(
                            _docH.Doc,
                            bp,
                            insertedPoints[0],
                            combinedL.LayerPlane,
                            exportFlippedSign * curves[0].Depth,
                            depthSign * curves[0].Depth,
                            controlCode,
                            tiltInDegrees));
                }
            }
            catch
            { }

            return operations;
        }
    }
}
