/*
 * Tests framing behaviour of the add-in, one feature per test, from the dimension measurer and
 * vertical free noggings to custom join symbols and the XML round trip of frame configurations.
 * Each test builds its own Document and adds elements with doc.Add, so the tests share no state.
 * The helper L draws members in the XZ plane, which is the frame plane that FrameVectors(BasisX,
 * BasisZ) defines here. Horizontal members run along X and vertical members run along Z.
 */
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Ac.Revit.Framing4D.UI.ViewModels;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using ValraDor.ElementExtentions;
using ValraDor.Revit.FramingDimensioning.BusinessLogic.Measure.ElementMeasurers;
using ValraDor.Revit.FramingDimensioning.BusinessLogic.Model.Rule;
using ValraDor.Revit.FramingDimensioning.DataAccess.Repositories;
using ValraDor.Revit.FramingExtensions4D.Classes.DataClasses;
using ValraDor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig;
using ValraDor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.OpeningModel.Configurations.LayeredTypes;
using ValraDor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.OpeningModel.JoinedOpening;
using ValraDor.Revit.FramingExtensions4D.Classes.DataClasses.Framing;
using ValraDor.Revit.FramingExtensions4D.Classes.DataClasses.Opening.OpeningModel.Configurations;
using ValraDor.Revit.FramingExtensions4D.Classes.DataClasses.Profile;
using ValraDor.Revit.FramingExtensions4D.Classes.Framing.CustomJoins;
using ValraDor.Revit.FramingExtensions4D.Classes.Framing.FramingServices;
using ValraDor.Revit.FramingExtensions4D.Classes.Framing.Host;
using ValraDor.Revit.FramingExtensions4D.Classes.Framing.Nogging;
using ValraDor.Revit.FramingExtensions4D.Classes.Framing.Update;
using ValraDor.Revit.FramingExtensions4D.Classes.Framing.Update.TopBottomPlates.Services.Miter;
using ValraDor.Revit.FramingExtensions4D.Classes.Joins.CustomFramingJoins.Model;
using ValraDor.Revit.FramingExtensions4D.Classes.Mark;
using ValraDor.Revit.FramingExtensions4D.Classes.Utils;
using ValraDor.Geometry.Models;
using Xunit;

namespace ValraDor.Tests;

public class FramingTests
{
    /// <summary>
    /// Builds a bound line from (x0, 0, z0) to (x1, 0, z1). Y stays 0, so a line with equal x
    /// values is plumb and one with equal z values is horizontal.
    /// </summary>
    private static Line L(double x0, double z0, double x1, double z1) => Line.CreateBound(new XYZ(x0, 0, z0), new XYZ(x1, 0, z1));

    [Fact]
    public void MeasurerDimensionsTheElementInTheGivenOrTheActiveViewWithTheRulesType()
    {
        var doc = new Document();
        var view = doc.Add(new View());
        var active = doc.Add(new View());
        var ruleType = doc.Add(new DimensionType());
        var beam = doc.Add(new FamilyInstance { Location = new LocationCurve { Curve = L(0, 0, 3, 0) } });
        // The UI document's active view is the view the measurer falls back to when it is given a
        // null view.
        var docH = new DocumentContainer(new UIApplication { ActiveUIDocument = new UIDocument(doc) { ActiveView = active } }, false);
        var rule = new ElementMeasureRule { DimensionType = ruleType };
        var repository = new DimensionTypesRepository(doc);

        // Measure returns a sequence, and Single asserts that the beam yields exactly one
        // dimension.
        var inView = new SingleElementMeasurerGeneric(docH, rule, repository, view).Measure(beam).Single();
        var inActive = new SingleElementMeasurerGeneric(docH, rule, repository, null).Measure(beam).Single();

        Assert.Same(view, inView.View);
        Assert.Same(ruleType, inView.DimensionType);
        // The created dimension must already be registered in the document under its own Id.
        Assert.Same(inView, doc.GetElement(inView.Id));
        // The references lie at the ends of the beam curve L(0, 0, 3, 0), which are x = 0 and x =
        // 3.
        Assert.Equal(new[] { 0.0, 3.0 }, inView.References.Select(r => r.GlobalPoint.X));
        Assert.Same(active, inActive.View);
        // A null element yields null rather than an empty sequence.
        Assert.Null(new SingleElementMeasurerGeneric(docH, rule, repository, view).Measure(null));
    }

    [Fact]
    public void VerticalFreeNoggingsFollowTheVerticalMembersOfTheFrameOrOfItsMainFrame()
    {
        var doc = new Document();
        var wall = doc.Add(new HostObject());
        var host = new FramingHost(wall, wall, new FrameVectors(XYZ.BasisX, XYZ.BasisZ));
        // Builds a frame at offset x from four members: a vertical stud s at x, a king stud k at x
        // + 1, a top plate p at z = 2, and a vertical stud n at x + 2 with no element. The segment
        // uids show which members the calculator keeps.
        TotalFrame Frame(double x)
        {
            var frame = new TotalFrame(host);
            frame.Members.Add(new LineBeamAndSegmentUID(L(x, 0, x, 2), "s", doc.Add(new FamilyInstance()), StudType.VerticalStud));
            frame.Members.Add(new LineBeamAndSegmentUID(L(x + 1, 0, x + 1, 2), "k", doc.Add(new FamilyInstance()), StudType.KingStud));
            frame.Members.Add(new LineBeamAndSegmentUID(L(x, 2, x + 1, 2), "p", doc.Add(new FamilyInstance()), StudType.TopStud));
            frame.Members.Add(new LineBeamAndSegmentUID(L(x + 2, 0, x + 2, 2), "n", null, StudType.VerticalStud));
            return frame;
        }
        var current = Frame(0);
        var info = new VerticalFreeNogingInfo { Settings = { OpeningSettings = { DontTakeBuildInPlace = true } } };
        current.VerticalFreeNoggingManager.Settings.Settings = info;
        var calculator = new VerticalFreeNoggingCalculator(host, current);

        // With true, the calculator reads the current frame. Only s and k come back, so the
        // horizontal plate p and the stud n without an element are left out.
        Assert.Equal(new[] { "s", "k" }, calculator.GetMainFrameLines(true).Select(l => l.SegmentUid));
        // Reading the lines leaves the DontTakeBuildInPlace setting as it was.
        Assert.True(info.Settings.OpeningSettings.DontTakeBuildInPlace);
        // With false and no MainFrame set, nothing is returned.
        Assert.Empty(calculator.GetMainFrameLines(false));

        current.MainFrame = Frame(10);
        // Once a main frame exists, false reads it instead. Frame(10) places s at x = 10 and k at
        // x = 11.
        Assert.Equal(new[] { 10.0, 11.0 }, calculator.GetMainFrameLines(false).Select(l => l.SegmentLine.Origin.X));
        // A main frame whose host has a different second element gives no lines.
        current.MainFrame = new TotalFrame(new FramingHost(wall, doc.Add(new HostObject()), host.Fv));
        Assert.Empty(calculator.GetMainFrameLines(false));

        // Without settings, the calculator returns nothing, even for the current frame.
        current.VerticalFreeNoggingManager.Settings.Settings = null;
        Assert.Empty(calculator.GetMainFrameLines(true));
    }

    [Fact]
    public void LeftRightSetterIsEmptyForMitresAndOtherwiseSetsFlagsByThe90DegreeTest()
    {
        // The last three flags pick the setter. (true, false, true) and (false, false, false) give
        // the empty setter, and (true, true, false) gives StandartLeftRightSetter.
        Assert.IsType<EmptyLeftRightSetter>(LeftRightSetterFactory.Create(false, false, XYZ.BasisZ, true, false, true));
        Assert.IsType<EmptyLeftRightSetter>(LeftRightSetterFactory.Create(false, false, XYZ.BasisZ, false, false, false));
        Assert.IsType<StandartLeftRightSetter>(LeftRightSetterFactory.Create(false, false, XYZ.BasisZ, true, true, false));

        // (false, false, true) gives a setter whose flags depend on whether the other segment is
        // plumb (along Z) or sloped at 45°.
        var setter = LeftRightSetterFactory.Create(false, false, XYZ.BasisZ, false, false, true);
        var plumb = new ProfileSegment(L(0, 0, 0, 1));
        var sloped = new ProfileSegment(L(0, 0, 1, 1));
        ProfileSegment a = new(L(0, 1, 1, 1)), b = new(L(0, 1, 1, 1)), c = new(L(0, 1, 1, 1)), d = new(L(0, 1, 1, 1));
        setter.CurrentIsPerpendicularSetNext(plumb, a);
        setter.CurrentIsPerpendicularSetNext(sloped, b);
        setter.NextIsPerpendicularSetCurrent(c, plumb);
        setter.NextIsPerpendicularSetCurrent(d, sloped);

        // A plumb current segment marks the next one as end-left. A sloped current segment marks
        // it as a T-connection start instead.
        Assert.Equal((true, false), (a.IsEndLeft, a.IsTConnectionStart));
        Assert.Equal((false, true), (b.IsEndLeft, b.IsTConnectionStart));
        // For the next-segment case the result is reversed. A plumb next segment gives
        // IsTConnectionEnd, and a sloped one gives IsEndRight.
        Assert.Equal((false, true), (c.IsEndRight, c.IsTConnectionEnd));
        Assert.Equal((true, false), (d.IsEndRight, d.IsTConnectionEnd));
        // A frame rotated by the slope measures the pitch against its own bottom-to-top direction.
        Assert.Equal(System.Math.PI / 2, a.GetRealPitch(true, XYZ.BasisX), 9);
        // Segment a runs along X. Its pitch against X is PI / 2 with true and 0 with false,
        // compared to 9 decimal places.
        Assert.Equal(0, a.GetRealPitch(false, XYZ.BasisX), 9);
    }

    [Theory]
    [InlineData(1, 0, true)]
    [InlineData(0, 1, true)]
    [InlineData(1, 1, false)]
    public void TopOrBottomSegmentIsSingleOnlyForOneAgainstNone(int left, int right, bool expected)
    {
        // Counts of 1 and 0 in either order count as a single segment. Counts of 1 and 1 do not.
        Assert.Equal(expected, new LeftRightManager(left, right).IsTopOrBottomSegmentSingleOne());
    }

    [Fact]
    public void PartLayerIsTheCompoundLayerThatThePartWasMadeFrom()
    {
        var doc = new Document();
        var wallType = doc.Add(new WallType());
        // Three compound layers with widths 0.1, 0.5 and 0.05 ft, at zero-based indices 0 to 2.
        wallType.SetCompoundStructure(CompoundStructure.CreateSimpleCompoundStructure(new[]
        {
            new CompoundStructureLayer { Width = 0.1 }, new CompoundStructureLayer { Width = 0.5 }, new CompoundStructureLayer { Width = 0.05 }
        }));
        var wall = doc.Add(new HostObject { TypeId = wallType.Id });
        var fv = new FrameVectors(XYZ.BasisX, XYZ.BasisZ);
        Part Part(string layerIndex)
        {
            var part = doc.Add(new Part());
            // The part stores its layer index as a string in the DPART_LAYER_INDEX parameter.
            part.AddParameter(new Parameter("Layer Index", StorageType.String, BuiltInParameter.DPART_LAYER_INDEX)).Set(layerIndex);
            return part;
        }

        // A "Layer Index" of "2" resolves to LayerIndex 1, the 0.5 ft layer. The parameter counts
        // from 1 and LayerIndex counts from 0.
        var layer = FramingPartUtils.GetPartLayer(new FramingHost(Part("2"), wall, fv));

        Assert.Equal(1, layer.LayerIndex);
        Assert.Equal(0.5, layer.Layer.Width);
        // "4" points past the three layers, so no layer is found and the result is null.
        Assert.Null(FramingPartUtils.GetPartLayer(new FramingHost(Part("4"), wall, fv)));
    }

    [Fact]
    public void CustomItemSymbolIsSizedByTheConnectingWidthWhenRotatedElseByTheCoreWidth()
    {
        var doc = new Document();
        // Each call adds a Stud symbol whose depth parameter holds the given value. The provider
        // chooses among these symbols by depth.
        FamilySymbol Symbol(double depth)
        {
            var symbol = doc.Add(new FamilySymbol { FamilyName = "Stud" });
            symbol.AddParameter(new Parameter(MemberTypeDefinition.DepthParameterName, StorageType.Double)).Set(depth);
            return symbol;
        }
        var defined = Symbol(0.3);
        var core = Symbol(0.4);
        var connecting = Symbol(0.5);
        var item = new CustomJoinItemWithType
        {
            JoinItemDefinition = { Rotate90 = true, RotatedPosition = JoinItemRotatedPositionType.AutomaticDepthByJoining },
            TypeDefinition = { TypeUID = defined.UniqueId }
        };
        var provider = new FamilySymbolAndDimensionDataProvider();

        // The arguments are a core width of 0.4 and a connecting width of 0.5. A rotated item with
        // AutomaticDepthByJoining takes the 0.5 symbol, which matches the connecting width.
        Assert.Same(connecting, provider.GetCustomItemSymbol(item, doc, 0.4, 0.5).Symbol);
        // Looking up the symbol does not set IsDepthDefinedByExternalSources.
        Assert.False(item.TypeDefinition.IsDepthDefinedByExternalSources);
        // A connecting width of 0 falls back to the symbol named by TypeUID, which is the 0.3
        // symbol.
        Assert.Same(defined, provider.GetCustomItemSymbol(item, doc, 0.4, 0).Symbol);
        item.TypeDefinition.IsDepthDefinedByExternalSources = true;
        item.JoinItemDefinition.RotatedPosition = JoinItemRotatedPositionType.DepthByType;
        // With DepthByType and the external flag set, the 0.4 symbol, which matches the core
        // width, is chosen.
        Assert.Same(core, provider.GetCustomItemSymbol(item, doc, 0.4, 0.5).Symbol);
        Assert.True(item.TypeDefinition.IsDepthDefinedByExternalSources);
    }

    [Fact]
    public void FramingDataHoldersCompareCopyLengthenAndMatchPoints()
    {
        var missing = new OriginalTypeInfoNotFoundInCurrentProject("Family", "Type", "uid", 1, 2);
        // Family name, type name and uid match, so the two count as equal even though Width is
        // set.
        Assert.True(missing.IsEqaulTo(new CommonTypeInfoBase { TypeFamilyName = "Family", TypeName = "Type", TypeUID = "uid", Width = 5 }));
        Assert.False(missing.IsEqaulTo(new SerializedType { TypeFamilyName = "Family", TypeName = "Type", TypeUID = "other" }));
        // A null argument gives false and does not throw.
        Assert.False(missing.IsEqaulTo((SerializedType)null));

        var joined = new JoinedCrippleSettings(new TopCrippleSettings { PlaceTopCripples = false, Spacing = 1.5 });
        // The joined settings copy PlaceTopCripples and Spacing, and StartOffset starts at 0.
        Assert.Equal((false, 1.5, 0.0), (joined.PlaceTopCripples, joined.Spacing, joined.StartOffset));

        // A null first argument creates a new lengthen. For these points and the value 3, its
        // plane origin is expected at (0, 0, 6).
        var lengthen = EndLengthen.CreateOrSetToPoint(null, XYZ.Zero, new XYZ(0, 0, 2), 3);
        Assert.True(lengthen.Plane.Origin.IsAlmostEqualTo(new XYZ(0, 0, 6)));
        Assert.Equal(EndLengthenType.ExternallyLengthenedByOtherElements, lengthen.LengthenType);
        Assert.Null(lengthen.Settings);
        lengthen.SetSetting("gap", 1);
        lengthen.SetSetting("gap", 2);
        // Setting the same key twice keeps one entry, and that entry's serialised value holds the
        // later value 2.
        Assert.Contains(">2<", Assert.Single(lengthen.Settings.SerializedSettings).Value);

        var data = new CustomJoinItemAnalyzedData { StartPoint = XYZ.Zero, EndPoint = new XYZ(1, 0, 0) };
        Assert.True(data.ContainsPoint(new XYZ(1, 0, 0)));
        // ContainsPoint matches the end points, not a point between them.
        Assert.False(data.ContainsPoint(new XYZ(0.5, 0, 0)));
    }

    [Fact]
    public void FrameConfigurationShowsItsNameWhenUnnamedAndKeepsItsIdentityThroughXml()
    {
        // Without a display-name argument, DisplayName falls back to Name.
        Assert.Equal("A", new FrameConfigurationBase("A", "g", Config.ConfigurationType.Wood, 3).DisplayName);
        Assert.Equal("B", new FrameConfigurationBase("A", "g", Config.ConfigurationType.Wood, 3, "B").DisplayName);
        // The none configuration uses the name "<None>", the guid "-1", ConfigurationType.NONE and
        // an undefined material.
        var none = FrameConfigurationBase.GetNone();
        Assert.Equal(("<None>", "-1", Config.ConfigurationType.NONE, StructuralMaterialType.Undefined), (none.Name, none.Guid, none.Ct, none.StrMaterialType));

        var serializer = new XmlSerializer(typeof(FrameConfigurationBaseSmartWalls));
        var writer = new StringWriter();
        // The configuration is written with DisplayName "B" and a thickness of 0.5.
        serializer.Serialize(writer, new FrameConfigurationBaseSmartWalls("A", "g", Config.ConfigurationType.WoodLog, 1, 0.5) { DisplayName = "B" });
        var read = (FrameConfigurationBaseSmartWalls)serializer.Deserialize(new StringReader(writer.ToString()));

        // After the XML round trip, Name, Guid and Ct are kept. DisplayName reads back as "A",
        // StrMaterialType as Steel and ThicknessApi as -1.
        Assert.Equal(("A", "A", "g", Config.ConfigurationType.WoodLog, StructuralMaterialType.Steel, -1.0),
            (read.Name, read.DisplayName, read.Guid, read.Ct, read.StrMaterialType, read.ThicknessApi));
    }
}
