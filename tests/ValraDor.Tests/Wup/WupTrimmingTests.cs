/*
 * Tests how sheathing trim curves are gathered per layer, ordered by the configured trim
 * direction, converted and merged across stacked layers, and then written out as WUP machine
 * operations. Each test builds layers and hosts through the shared fixture helpers, runs the
 * collector or `Combine`, and checks the resulting operation types and coordinates. The expected
 * coordinates are the fixture's feet-based geometry converted at 304.8 mm per foot, so 5 becomes
 * 1524.0 and 8 becomes 2438.4. Some tests write `GLOBAL_STATE`, so every test here runs in one
 * shared collection.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using ValraDor.CncWood.BuisnessLogic.CncDataFormat.Implementations.WupMachine;
using ValraDor.CncWood.Service.CncDataFormat;
using ValraDor.CncWood.Service.Frame.LayeredFrame.Parsed;
using ValraDor.Geometry.Models;
using ValraDor.GeometryAnalyzer.GeometryParsers.CutParsing.CutTypes;
using ValraDor.GeometryAnalyzer.GeometryParsers.PartParsers;
using ValraDor.Revit.FramingExtensions4D;
using ValraDor.Revit.FramingExtensions4D.Classes.CNC.ExportConfig;
using Xunit;
using static ValraDor.Tests.Wup.WupFixture;

namespace ValraDor.Tests.Wup;

/// <summary>
/// xUnit runs the tests of one collection one after another, so a test that sets
/// `GLOBAL_STATE.MATERIAL` cannot race with another test reading it.
/// </summary>
[Collection(nameof(GLOBAL_STATE))]
public class WupTrimmingTests
{
    /// <summary>
    /// Runs once unflipped and once flipped. The flip only changes the sign of the tool-side Z
    /// values (tz and dz), not the X and Y values.
    /// </summary>
    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void CombineTrimmingOperationsBetweenLayersMergesThreeStackedLayersIntoDeeperCuts(bool flipped)
    {
        // Three equal layers, each with its contour at its own height `Z(i)`.
        var layers = Enumerable.Range(0, 3).Select(i => Layer(i, Contour(Z(i)))).ToList();
        // A drill through all layers at the small hole, and a whole factory sheet over the left half of the top layer.
        layers[0].HostedCuts.Add(new DrillCut(Line.CreateBound(P(8, 5, 0), P(8, 5, 1)), 0.12));
        ((ParsedLayerPaneling)layers[0].ParsedLayer).Sheets.Add(new ParsedSheat(new Element(), new BoundingPlanes(P(0, 0, 0.5), Vectors, 5, 8, Thickness), 5));

        // All three layers go into one `Combine` call, so the cuts they share can be merged.
        Combine(Config(flipped), Host(flipped, layers.ToArray()), layers);

        // The merged cuts end up only on layer 0, and the lower layers get no operations of their
        // own.
        Assert.Empty(layers[1].Operations);
        Assert.Empty(layers[2].Operations);
        var ops = layers[0].Operations;
        // Openings and holes by X, then the bottom, top and right sides; the left side lies on the factory sheet's edge.
        Assert.Equal(new[]
        {
            ComponentOperationType.PAFRef, ComponentOperationType.PSF, ComponentOperationType.PSG, ComponentOperationType.PSF,
            ComponentOperationType.PAFRef, ComponentOperationType.PAFCorr, ComponentOperationType.PSA,
            ComponentOperationType.PAFRef, ComponentOperationType.PAFRef, ComponentOperationType.PAFRef
        }, ops.Where(o => o.OperationType != ComponentOperationType.PP).Select(o => o.OperationType));
        // Flipping mirrors the tool side, so tz and dz change sign while lz keeps its value.
        var sign = flipped ? -1 : 1;
        var points = ops.Where(o => o.OperationType == ComponentOperationType.PP).ToList();
        // There are two closed loops of five points each, because the first corner is repeated at
        // the end, plus three open sides of two points each: 10 + 10 + 6 = 26.
        Assert.Equal(2 * 5 + 2 * 5 + 3 * 2, points.Count);
        Assert.All(points, p => Assert.Equal((sign * 45.72, -sign * 45.72, 152.4), (p.tz, p.dz, p.lz)));
        // The large opening starts at its lower left corner and runs clockwise.
        Assert.Equal((609.6, 609.6), (points[0].lx, points[0].ly));
        // From (2, 2) the loop goes up to (2, 5) first, which makes it clockwise.
        Assert.Equal((609.6, 1524.0), (points[1].lx, points[1].ly));
        // The fifth point returns to the first point's X, which closes the loop.
        Assert.Equal(points[0].lx, points[4].lx);
        // The bottom side runs from left to right, 3 000 mm from the start of the right side.
        Assert.Equal((0.0, 3048.0, 3048.0), (points[20].lx, points[21].lx, points[24].lx));
        // Only the drill produces a PAFCorr, so `Single` also checks that the drill was not
        // emitted once per layer.
        var drilled = ops.Single(o => o.OperationType == ComponentOperationType.PAFCorr);
        // The centre is at (8, 5) ft, which is (2438.4, 1524.0) mm. The tz of 36.58 matches the
        // drill's 0.12 ft converted and rounded.
        Assert.Equal((15.24, 30.48, 2438.4, 1524.0, sign * 36.58), (drilled.R, drilled.D, drilled.lx, drilled.ly, drilled.tz));
        // PSA marks the large opening. Its R of 152.4 mm is 0.5 ft.
        var large = ops.Single(o => o.OperationType == ComponentOperationType.PSA);
        Assert.Equal((152.4, 609.6, sign * 45.72), (large.R, large.ly, large.tz));
    }

    /// <summary>
    /// Checks which layers are collected and how each layer's curves are sorted by trimming
    /// position.
    /// </summary>
    [Fact]
    public void CollectTrimCurvesForAllLayersSortsCurvesByPositionAndOutlinesLayersWithoutContour()
    {
        var withContour = Layer(0, Contour(Z(0)));
        var withoutContour = Layer(1, null);
        // The framing layer is not a sheathing layer, so it gives no curves.
        var core = new HostLayer(new ParsedLayerFraming());
        // A paneling layer without layer info fails; the layers after it are still gathered.
        var layers = new List<HostLayer> { core, withContour, new HostLayer(new ParsedLayerPaneling()), withoutContour };
        // Works on the collector directly, without going through the full `Combine` path.
        var collector = new SheathingLayersProfileCurvesCollector(Doc());

        var curves = collector.CollectTrimCurvesForAllLayers(Config(false), Host(false, layers.ToArray()), layers, LayerType.Exterior, false);

        // Only the two paneling layers that have layer data come back, in input order.
        Assert.Equal(new[] { withContour, withoutContour }, curves.Select(c => c.Layer));
        var first = curves[0].ContourCurves;
        Assert.Single(first[SheetingTrimmingPosition.LeftSide][0]);
        Assert.Equal(3, first[SheetingTrimmingPosition.InnerLoops].Count);
        Assert.Equal(3, first[SheetingTrimmingPosition.RoundLoops].Count);
        // Every inner-side loop list is present but empty.
        Assert.True(first[SheetingTrimmingPosition.InnerSideLoops].All(l => l.Count == 0));
        // Closed loops are turned clockwise from their lowest left point.
        var opening = first[SheetingTrimmingPosition.InnerLoops][1];
        Assert.True(opening[0].GetEndPoint(0).IsAlmostEqualTo(P(2, 2, Z(0))) && opening[0].GetEndPoint(1).IsAlmostEqualTo(P(2, 5, Z(0))));
        // The layer without a contour is outlined from its own extent, so its sides come out as
        // single straight lines.
        var bottom = (Line)curves[1].ContourCurves[SheetingTrimmingPosition.BottomSide][0].Single();
        var top = (Line)curves[1].ContourCurves[SheetingTrimmingPosition.TopSide][0].Single();
        Assert.True(bottom.GetEndPoint(0).IsAlmostEqualTo(P(0, 0, Z(1))) && bottom.GetEndPoint(1).IsAlmostEqualTo(P(10, 0, Z(1))));
        Assert.True(top.GetEndPoint(0).IsAlmostEqualTo(P(0, 8, Z(1))) && top.GetEndPoint(1).IsAlmostEqualTo(P(10, 8, Z(1))));
    }

    /// <summary>
    /// The steel material setting makes the trimming also cut the joint between two sheets inside
    /// the outline.
    /// </summary>
    [Fact]
    public void SteelToolTrimsTheFreeSheetEdgesInsideTheOutlineWithTheirSides()
    {
        var doc = new Document();
        // Builds an element whose geometry is one solid with one upward planar face, a rectangle
        // from y0 to y1 across x 0..10.
        Element Part(double y0, double y1)
        {
            var face = new PlanarFace { FaceNormal = XYZ.BasisZ, Origin = P(0, y0, Z(1)) };
            var loop = new EdgeArray();
            loop.AddRange(Rect(0, y0, 10, y1, Z(1)).Select(c => new Edge(c)));
            face.EdgeLoops.Add(loop);
            var solid = new Solid();
            solid.Faces.Add(face);
            return doc.Add(new Element { GeometryStandIn = { solid } });
        }
        var layer = Layer(0, Contour(Z(0)));
        // Two sheets one above the other meet at y = 4.
        ((ParsedLayerPaneling)layer.ParsedLayer).Sheets.AddRange(new[]
        {
            new ParsedSheat(Part(0, 4), new BoundingPlanes(P(0, 0, Z(0)), Vectors, 10, 4, Thickness), 10),
            new ParsedSheat(Part(4, 8), new BoundingPlanes(P(0, 4, Z(0)), Vectors, 10, 4, Thickness), 10)
        });

        // Shared global state; this is why the class sits in the `GLOBAL_STATE` collection.
        GLOBAL_STATE.MATERIAL = StructuralMaterialType.Steel;
        Combine(Config(false), Host(false, layer), new List<HostLayer> { layer });

        // Besides the outline, the bottom side runs along the joint from left to right and the top side back.
        var points = layer.Operations.Where(o => o.OperationType == ComponentOperationType.PP).Select(o => (o.lx, o.ly)).ToList();
        // y = 4 ft is 1219.2 mm. The joint gives two passes, left to right and then back.
        Assert.Equal(new[] { (0.0, 1219.2), (3048.0, 1219.2), (3048.0, 1219.2), (0.0, 1219.2) }, points.Where(p => p.ly == 1219.2));
    }

    /// <summary>
    /// A half circle on the top edge, treated as an inner hole, becomes a single MP operation.
    /// </summary>
    [Fact]
    public void RoundEdgeHolesTreatedAsInnerAreDrilledFromTheFlippedSide()
    {
        var contour = Contour(Z(0));
        // `Arc.Create` takes the two end points and a point on the arc, which gives a half circle
        // about (5, 8) with radius 0.2 ft = 60.96 mm.
        contour.InnerContourCurves.Add(new List<Curve> { Arc.Create(P(4.8, 8, Z(0)), P(5.2, 8, Z(0)), P(5, 7.8, Z(0))) });
        var layer = Layer(0, contour);
        var config = Config(true);
        // Without this setting the arc would stay part of the edge trimming, not become a drilled
        // hole.
        config.AdvancedConfig.SheathingTrimmingSettings.ConfigItems[0].TreatRoundEdgeHolesAsInner = true;

        Combine(config, Host(true, layer), new List<HostLayer> { layer });

        var hole = layer.Operations.Single(o => o.OperationType == ComponentOperationType.MP);
        // lx 1524.0 is x = 5 ft. The negative tz comes from the flipped host.
        Assert.Equal((60.96, 1524.0, -15.24), (hole.R, hole.lx, hole.tz));
    }

    /// <summary>
    /// Bottom is set horizontal and performed, so it is reversed. Left is set horizontal but not
    /// performed, so it keeps its order.
    /// </summary>
    [Fact]
    public void OrderCurvesByTrimDirectionConfigurationReversesOnlyPerformedHorizontalPositions()
    {
        var layer = Layer(0, Contour(Z(0)));
        var config = Config(false);
        var items = config.AdvancedConfig.SheathingTrimmingSettings.ConfigItems[0];
        items.GetConfigItem(SheetingTrimmingPosition.BottomSide).Direction = TrimmingDirection.Horizontal;
        items.GetConfigItem(SheetingTrimmingPosition.LeftSide).Direction = TrimmingDirection.Horizontal;
        items.GetConfigItem(SheetingTrimmingPosition.LeftSide).Perform = false;
        var host = Host(false, layer);
        var collector = new SheathingLayersProfileCurvesCollector(Doc());
        var curves = collector.CollectTrimCurvesForAllLayers(config, host, new List<HostLayer> { layer }, LayerType.Exterior, false);

        collector.OrderCurvesByTrimDirectionConfiguration(host, curves);

        var positions = curves[0].ContourCurves;
        // The bottom side now starts at its right end (10, 0).
        Assert.True(positions[SheetingTrimmingPosition.BottomSide][0][0].GetEndPoint(0).IsAlmostEqualTo(P(10, 0, Z(0))));
        // The left side still starts at its top end (0, 8).
        Assert.True(positions[SheetingTrimmingPosition.LeftSide][0][0].GetEndPoint(0).IsAlmostEqualTo(P(0, 8, Z(0))));
        // The top side starts at its right end (10, 8).
        Assert.True(positions[SheetingTrimmingPosition.TopSide][0][0].GetEndPoint(0).IsAlmostEqualTo(P(10, 8, Z(0))));
    }

    /// <summary>
    /// Feeds hand-made curves straight into `Convert`, without collecting them from layers first.
    /// </summary>
    [Fact]
    public void ConvertMakesOneEntryPerCurveOfEachNonEmptyLoop()
    {
        var layer = Layer(0, null);
        var curves = new SheetLayerTrimmingCurve { Layer = layer, PanelingLayer = (ParsedLayerPaneling)layer.ParsedLayer, LayerPlane = Plane.CreateByNormalAndOrigin(XYZ.BasisZ, P(0, 0, 0.5)) };
        // A line from (0, 8) down to (0, 0) at Z 0.6. The converted curve is expected at 0.5, the
        // height of the layer plane.
        curves.ContourCurves[SheetingTrimmingPosition.LEFT][0].Add(L(0, 8, 0, 0, 0.6));
        curves.ContourCurves[SheetingTrimmingPosition.ROUND_LOOP].Add(Circle(8, 5, 0.05, 0.5));
        var info = new SheetLayersCombinedTrimmingInfo();

        info.Convert(curves);

        // One loop with one curve gives exactly one entry, carrying its layer and the layer
        // thickness as depth.
        var left = Assert.Single(Assert.Single(info.LeftSidesCurves));
        Assert.Equal(new[] { layer }, left.Layers);
        Assert.True(left.TrimCurve.GetEndPoint(0).IsAlmostEqualTo(P(0, 8, 0.5)));
        Assert.Equal(Thickness, left.Depth);
        // The circle is stored as two curves, and each curve gets its own entry.
        Assert.Equal(2, Assert.Single(info.RoundLoopsCurves).Count);
        // No inner loops were added, so no internal curves are produced.
        Assert.Empty(info.InternalCurves);
    }

    [Fact]
    public void IsRoundHoleAcceptsOnlyFullCirclesAndGroupCurvesByConnectedSplitsAtGaps()
    {
        static List<CurveAndLayers> Of(IEnumerable<Curve> curves) => curves.Select(c => new CurveAndLayers { TrimCurve = c }).ToList();
        var circle = Circle(8, 5, 0.5, 0);

        // Only a complete circle counts as a round hole.
        Assert.True(SheetingLayersTrimmer.IsRoundHole(Of(circle)));
        Assert.False(SheetingLayersTrimmer.IsRoundHole(Of(circle.Take(1))));
        // Two halves of different circles do not form one hole.
        Assert.False(SheetingLayersTrimmer.IsRoundHole(Of(new[] { circle[0], Circle(8, 6, 0.5, 0)[1] })));

        // The first two lines meet at (1, 0). The gap from 2 to 3 puts the third line in a group
        // of its own.
        var groups = SheetingLayersTrimmer.New(Doc()).GroupCurvesByConnected(Of(new[] { L(0, 0, 1, 0, 0), L(1, 0, 2, 0, 0), L(3, 0, 4, 0, 0) }));
        Assert.Equal(new[] { 2, 1 }, groups.Select(g => g.Count));
    }
}
