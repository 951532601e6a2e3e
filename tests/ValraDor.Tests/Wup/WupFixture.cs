/*
 * Builds the inputs for the WUP sheathing trimmer and runs it. The inputs are a parsed host with
 * its bounding planes, exterior layers that each carry the same contour at their own height, and a
 * trimming configuration that turns on every position for layers 0 to 2. A caller builds layers
 * with Layer and Contour, wraps them with Host, and passes the host, the layers and
 * Config(flipped) to Combine. The flipped flag goes both on the host and on the export
 * configuration.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ValraDor.CncWood.BuisnessLogic.CncDataFormat.Implementations.WupMachine;
using ValraDor.CncWood.ExporterConfiguration;
using ValraDor.CncWood.Service.CncDataFormat;
using ValraDor.CncWood.Service.Frame.LayeredFrame.Parsed;
using ValraDor.ElementExtentions;
using ValraDor.Geometry.Models;
using ValraDor.Revit.FramingExtensions4D.Classes.CNC.ExportConfig;

namespace ValraDor.Tests.Wup;

/// <summary>
/// A 10 x 8 ft wall in the XY plane (normal Z) with a 0.5 ft core and exterior sheathing layers of
/// 0.05 ft stacked from z = 0.5, built as the parsers hand it to the WUP export.
/// </summary>
internal static class WupFixture
{
    public const double Thickness = 0.05;
    public static readonly FrameVectors Vectors = new(XYZ.BasisX, XYZ.BasisY);
    /// <summary>
    /// The bounding depth is 0.5 + 3 × 0.05 = 0.65 ft, which covers the core and three sheathing
    /// layers.
    /// </summary>
    public static readonly BoundingPlanes Bp = new(XYZ.Zero, Vectors, 10, 8, 0.5 + 3 * Thickness);

    /// <summary>
    /// Each call wraps a new, empty Document, so runs never share elements.
    /// </summary>
    public static DocumentContainer Doc() => new(new UIApplication { ActiveUIDocument = new UIDocument(new Document()) }, false);

    public static ParsedHost Host(bool flipped, params HostLayer[] layers)
    {
        var host = new ParsedHost { Frame = new LayeredHostM { Host = new Element() }, FrameVectors = Vectors, BP = Bp, ExportFlipped = flipped };
        // The host keeps each layer's ParsedLayer in the order the layers are given.
        host.ParsedLayers.AddRange(layers.Select(l => l.ParsedLayer));
        return host;
    }

    /// <summary>Runs the WUP trimming of the exterior layers as the export does.</summary>
    public static void Combine(FrameAnalyzerConfiguration config, ParsedHost host, List<HostLayer> layers)
    {
        var docH = Doc();
        // The curves collector and the operations analyzer are attached before the combine step
        // runs. The combine step is asked only for exterior layers.
        SheetingLayersTrimmer.New(docH).SetSheathingLayersProfileCurvesCollector(new SheathingLayersProfileCurvesCollector(docH))
            .SetOperationsAnalyzer(new ComponentOperationsAnalyzer())
            .CombineTrimmingOperationsBetweenLayers(config, host, layers, LayerType.Exterior);
    }

    public static XYZ P(double x, double y, double z) => new(x, y, z);

    public static Line L(double x0, double y0, double x1, double y1, double z) => Line.CreateBound(P(x0, y0, z), P(x1, y1, z));

    /// <summary>The rectangle run counter-clockwise from its lower left corner.</summary>
    public static List<Curve> Rect(double x0, double y0, double x1, double y1, double z) =>
        new() { L(x0, y0, x1, y0, z), L(x1, y0, x1, y1, z), L(x1, y1, x0, y1, z), L(x0, y1, x0, y0, z) };

    /// <summary>A circle as two half arcs, clockwise seen from +Z.</summary>
    public static List<Curve> Circle(double cx, double cy, double r, double z) => new()
    {
        Arc.Create(P(cx - r, cy, z), P(cx + r, cy, z), P(cx, cy + r, z)),
        Arc.Create(P(cx + r, cy, z), P(cx - r, cy, z), P(cx, cy - r, z))
    };

    /// <summary>
    /// Gives the height of a layer: index 0 lies at z = 0.5 on the core face, and index 2 lies at
    /// 0.6.
    /// </summary>
    public static double Z(int index) => 0.5 + index * Thickness;

    /// <summary>The outline, a large and a small opening, a small and a large round hole.</summary>
    public static LayerProfileContour Contour(double z) => new()
    {
        BottomSideWithoutInnerContourLoops = new() { L(0, 0, 10, 0, z) },
        TopSideWithoutInnerContourLoops = new() { L(10, 8, 0, 8, z) },
        LeftSideWithoutInnerContourLoops = new() { L(0, 8, 0, 0, z) },
        RightSideWithoutInnerContourLoops = new() { L(10, 0, 10, 8, z) },
        OtherClosedLoops = new() { Rect(2, 2, 4, 5, z), Rect(6, 2, 6.2, 2.2, z) },
        RoundLoops = new() { Circle(8, 5, 0.05, z), Circle(8, 2, 0.5, z) }
    };

    public static HostLayer Layer(int index, LayerProfileContour contour) => new(new ParsedLayerPaneling
    {
        Layers = { new PanelingLayerInfo { CurvesParsingPlane = Plane.CreateByNormalAndOrigin(XYZ.BasisZ, P(0, 0, Z(index))), SheathinIndexFromCore = index, IsExteriorFromCore = true, Thickness = Thickness } },
        LayerMainContour = contour
    });

    /// <summary>Every position trimmed and combined between layers, for exterior layers 0 to 2.</summary>
    public static FrameAnalyzerConfiguration Config(bool flipped)
    {
        var trimming = new SheetingTrimmingConfig
        {
            RectangularHoleTrimOverrideSize = 0.5,
            RectangularHoleTrimOverrideSizeCommand = TrimmingOperationType.PSG,
            OvelerlappingRoundHolesCommandType = RoundOvelappingHolesOperationType.ContourRouting,
            LargeRoundHolesDiameter = 0.5,
            LargeRoundHolesCommandType = RoundOvelappingHolesOperationType.SeparateCorrectedPAFOperationWithInternalRadius,
            RoundHolesCommandType = RoundOvelappingHolesOperationType.SeparateCorrectedPAFOperationWithExternalRadius,
            NominalSheathingWidth = 4
        };
        // Only exterior layers 0 to 2 are covered, which matches the three layers the bounding
        // depth allows for.
        trimming.ValidForLayers.ExteriorLayers.AddRange(new[] { 0, 1, 2 });
        trimming.Items.AddRange(new[] { SheetingTrimmingPosition.BottomSide, SheetingTrimmingPosition.TopSide, SheetingTrimmingPosition.LeftSide,
            SheetingTrimmingPosition.RightSide, SheetingTrimmingPosition.InnerLoops, SheetingTrimmingPosition.RoundLoops,
            SheetingTrimmingPosition.InnerSideLoops, SheetingTrimmingPosition.Internal }
            .Select(p => new SheetingTrimmingConfigItem { Position = p, Perform = true, CombineTrimmingBetweenLayers = true, ControlCode = 100 }));
        var config = new FrameAnalyzerConfiguration();
        config.AdvancedConfig.SheathingTrimmingSettings.ConfigItems.Add(trimming);
        // The export flag is set here, and Host sets ExportFlipped separately.
        config.ExportConfig.FrameElementsConfig.ExportFlipped = flipped;
        return config;
    }
}
