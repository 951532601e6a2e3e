// Plays Revit's part for one wall panel, as the host does when it loads the add-in: reads the panel
// from a JSON file (millimetres), builds the stand-in document, the parsed host and its sheathing
// layers, runs the WUP trimming between layers, names the export files and creates the Howick exporter.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ValraDor.CncUtils.HowickV2;
using ValraDor.CncUtils.Model.FileNamimg.Providers;
using ValraDor.CncWood.BuisnessLogic.CncDataFormat.Implementations.WupMachine;
using ValraDor.CncWood.ExporterConfiguration;
using ValraDor.CncWood.Service.CncDataFormat;
using ValraDor.CncWood.Service.Frame.LayeredFrame.Parsed;
using ValraDor.ElementExtentions;
using ValraDor.ElementExtentions.StorageClasses.CNC;
using ValraDor.ElementExtentions.StorageClasses.CNC.DataClasses;
using ValraDor.Geometry.Models;
using ValraDor.Revit.FramingExtensions4D.Classes.CNC.ExportConfig;
using ValraDor.Revit.FramingExtensions4D.Classes.DataClasses;

namespace ValraDor.Example
{
    /// <summary>
    /// Panel input is in millimetres. Rectangle runs from (X, Y) to (X + Width, Y + Height), so X
    /// and Y are the opening's corner with the smaller coordinates when Width and Height are
    /// positive.
    /// </summary>
    public class Rect { public double X { get; set; } public double Y { get; set; } public double Width { get; set; } public double Height { get; set; } }
    /// <summary>
    /// X and Y give the hole's centre, and Circle receives half the Diameter as its radius.
    /// </summary>
    public class Hole { public double X { get; set; } public double Y { get; set; } public double Diameter { get; set; } }

    public class SheathingLayer
    {
        public double Thickness { get; set; }
        public List<Rect> Openings { get; set; } = new();
        public List<Hole> RoundHoles { get; set; } = new();
    }

    /// <summary>
    /// Layers are listed from the core outward. Each layer's list index becomes its
    /// SheathinIndexFromCore, and each layer is stacked on the outer face of the one before it.
    /// </summary>
    public class Panel
    {
        public string ProjectNumber { get; set; } = "";
        public CncType CncType { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }
        public double CoreThickness { get; set; }
        public List<SheathingLayer> Layers { get; set; } = new();
    }

    public static class Program
    {
        /// <summary>
        /// Revit's internal length unit is the foot, and one foot is exactly 304.8 mm.
        /// </summary>
        private const double MillimetersPerFoot = 304.8;

        public static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: dotnet run --project examples/ValraDor.Example -- <panel.json>");
                return 1;
            }
            // Property names match in any letter case, and CncType is read from the enum member's
            // name rather than from a number.
            var panel = JsonSerializer.Deserialize<Panel>(File.ReadAllText(args[0]),
                new JsonSerializerOptions { PropertyNameCaseInsensitive = true, Converters = { new JsonStringEnumConverter() } });

            // The host's part: the model, the wall with its project, and the parsed panel in feet.
            var doc = new Document();
            // The panel's project number is stored on the document's project information as the
            // PROJECT_NUMBER parameter.
            doc.ProjectInformation.AddParameter(new Parameter("Project Number", StorageType.String, BuiltInParameter.PROJECT_NUMBER)).Set(panel.ProjectNumber);
            var wall = doc.Add(new Element());
            var docH = new DocumentContainer(new UIApplication { ActiveUIDocument = new UIDocument(doc) }, false);
            var vectors = new FrameVectors(XYZ.BasisX, XYZ.BasisY);
            // These values are in feet. w and h are the panel's extent along X and Y, and z starts
            // at the core's outer face and then grows by each layer's thickness. For example, a
            // 140 mm core gives z = 140 / 304.8 ≈ 0.459 ft.
            double w = Ft(panel.Width), h = Ft(panel.Height), z = Ft(panel.CoreThickness);
            // The depth of the bounding planes is the core plus every layer. For example, 140 +
            // 12.5 + 15 = 167.5 mm ≈ 0.550 ft.
            var host = new ParsedHost
            {
                Frame = new LayeredHostM { Host = wall },
                FrameVectors = vectors,
                BP = new BoundingPlanes(XYZ.Zero, vectors, w, h, z + panel.Layers.Sum(l => Ft(l.Thickness)))
            };
            var layers = new List<HostLayer>();
            foreach (var (input, index) in panel.Layers.Select((l, i) => (l, i)))
            {
                // The parsing plane sits at the current z, which is this layer's inner face,
                // because z is only advanced after the layer is built. The outer contour is the
                // whole panel, run counter-clockwise from the origin: bottom, right, top, left.
                var layer = new ParsedLayerPaneling
                {
                    Layers = { new PanelingLayerInfo { CurvesParsingPlane = Plane.CreateByNormalAndOrigin(XYZ.BasisZ, new XYZ(0, 0, z)), SheathinIndexFromCore = index, IsExteriorFromCore = true, Thickness = Ft(input.Thickness) } },
                    LayerMainContour = new LayerProfileContour
                    {
                        BottomSideWithoutInnerContourLoops = new() { L(0, 0, w, 0, z) },
                        RightSideWithoutInnerContourLoops = new() { L(w, 0, w, h, z) },
                        TopSideWithoutInnerContourLoops = new() { L(w, h, 0, h, z) },
                        LeftSideWithoutInnerContourLoops = new() { L(0, h, 0, 0, z) },
                        OtherClosedLoops = input.Openings.Select(o => Rectangle(Ft(o.X), Ft(o.Y), Ft(o.X + o.Width), Ft(o.Y + o.Height), z)).ToList(),
                        RoundLoops = input.RoundHoles.Select(c => Circle(Ft(c.X), Ft(c.Y), Ft(c.Diameter / 2), z)).ToList()
                    }
                };
                // The same parsed layer goes into the host and, wrapped in a HostLayer, into
                // layers, whose Operations are printed after the trimming.
                host.ParsedLayers.Add(layer);
                layers.Add(new HostLayer(layer));
                z += Ft(input.Thickness);
            }

            // A plain trimming configuration: every position trimmed and combined, for every layer given.
            var trimming = new SheetingTrimmingConfig();
            // The exterior layer indices run from 0 to Count − 1, the same numbers given as
            // SheathinIndexFromCore above, so the configuration covers every layer.
            trimming.ValidForLayers.ExteriorLayers.AddRange(Enumerable.Range(0, layers.Count));
            // There is one item per SheetingTrimmingPosition value, so a value added to that enum
            // is also trimmed here.
            trimming.Items.AddRange(Enum.GetValues<SheetingTrimmingPosition>()
                .Select(p => new SheetingTrimmingConfigItem { Position = p, Perform = true, CombineTrimmingBetweenLayers = true }));
            var config = new FrameAnalyzerConfiguration();
            config.AdvancedConfig.SheathingTrimmingSettings.ConfigItems.Add(trimming);

            // LayerType.Exterior agrees with IsExteriorFromCore = true on every layer and with the
            // configuration's ExteriorLayers list.
            SheetingLayersTrimmer.New(docH).SetSheathingLayersProfileCurvesCollector(new SheathingLayersProfileCurvesCollector(docH))
                .SetOperationsAnalyzer(new ComponentOperationsAnalyzer())
                .CombineTrimmingOperationsBetweenLayers(config, host, layers, LayerType.Exterior);

            // The invariant culture keeps the decimal separator a dot whatever the machine's
            // locale. In the format, {0,-7} pads the operation type left-aligned to seven
            // characters.
            var c = CultureInfo.InvariantCulture;
            foreach (var (layer, index) in layers.Select((l, i) => (l, i)))
            {
                Console.WriteLine($"Layer {index}: {layer.Operations.Count} WUP operations");
                foreach (var o in layer.Operations)
                    Console.WriteLine(string.Format(c, "  {0,-7} lx={1} ly={2} lz={3} tz={4} dz={5} R={6} D={7}", o.OperationType, o.lx, o.ly, o.lz, o.tz, o.dz, o.R, o.D));
            }

            var projectNumber = new ProjectNumberProvider();
            Console.WriteLine($"BTL file: {FileNameProviderBtl.Create(projectNumber).Provide(wall)}");
            Console.WriteLine($"CDT file: {FileNameProviderCdt4.Create(projectNumber).Provide(wall)}");
            // The file name is whatever ProjectNumberProvider gives for the element, with the
            // extension appended. The DocumentContainer argument is ignored, and the Lazy delays
            // building the function until its first use.
            var fileName = new Lazy<Func<Element, DocumentContainer, string, string>>(() => (e, d, extension) => projectNumber.Provide(e) + extension);
            var exporter = HowickExporterFactory.Create(new CNCElementCollection(), panel.CncType, doc, new TotalFrame(null), false, false, fileName, true);
            Console.WriteLine($"Howick exporter for {panel.CncType}: {exporter.GetType().Name}");
            return 0;
        }

        /// <summary>
        /// For example, 2440 mm / 304.8 ≈ 8.005 ft.
        /// </summary>
        private static double Ft(double millimeters) => millimeters / MillimetersPerFoot;

        /// <summary>
        /// Line.CreateBound throws when the two points are closer than the short-curve tolerance,
        /// so an opening with zero width or height fails here.
        /// </summary>
        private static Curve L(double x0, double y0, double x1, double y1, double z) => Line.CreateBound(new XYZ(x0, y0, z), new XYZ(x1, y1, z));

        /// <summary>An opening, run counter-clockwise from its lower left corner.</summary>
        private static List<Curve> Rectangle(double x0, double y0, double x1, double y1, double z) =>
            new() { L(x0, y0, x1, y0, z), L(x1, y0, x1, y1, z), L(x1, y1, x0, y1, z), L(x0, y1, x0, y0, z) };

        /// <summary>A round hole as two half arcs.</summary>
        private static List<Curve> Circle(double cx, double cy, double r, double z) => new()
        {
            Arc.Create(new XYZ(cx - r, cy, z), new XYZ(cx + r, cy, z), new XYZ(cx, cy + r, z)),
            Arc.Create(new XYZ(cx + r, cy, z), new XYZ(cx - r, cy, z), new XYZ(cx, cy - r, z))
        };
    }
}
