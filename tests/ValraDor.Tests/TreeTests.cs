/*
 * Tests the configuration tree view models. The tests cover which nodes and tabs a part or
 * sheathing tree shows and how those react to part-layer metadata and opening modification. They
 * also cover the images and preview names TreeNodesInfoVM gives for each host, material and
 * variant, and how tab display names are built from stud types. Every test starts with SetTool, so
 * no test depends on values an earlier test left in GLOBAL_STATE or GLOBAL_SETTINGS.
 */
using System.Linq;
using Autodesk.Revit.DB.Structure;
using ValraDor.Revit.FramingExtensions4D;
using ValraDor.Revit.FramingExtensions4D.Classes.CNC.ExportConfig;
using ValraDor.Revit.FramingExtensions4D.Classes.DataClasses;
using ValraDor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.ViewModel;
using ValraDor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.ViewModel.Noggings;
using ValraDor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.ViewModel.Openings;
using ValraDor.Revit.FramingExtensions4D.Classes.Mark;
using ValraDor.Revit.FramingExtensions4D.Classes.Parts.Split.Modify;
using ValraDor.Revit.FramingExtensions4D.Forms;
using ValraDor.Revit.FramingExtensions4D.Forms.PartConfiguration.VM;
using ValraDor.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs;
using ValraDor.Revit.FramingExtensions4D.Forms.RP;
using ValraDor.Wpf.Extensions.ObservableCollections;
using Xunit;
using ProviderList = ValraDor.Wpf.Extensions.ObservableCollections.ObservableCollectionEx<ValraDor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.IRuleParameterExtendedProvider>;

namespace ValraDor.Tests;

/// <summary>The trees read the tool's global state, so these tests run one after another, and not beside the WUP tests.</summary>
[Collection(nameof(GLOBAL_STATE))]
public class TreeTests
{
    /// <summary>
    /// Sets the host type, the material and the open-all-tree flag. openAllTree defaults to false,
    /// so only a test that asks for the whole tree gets it.
    /// </summary>
    private static void SetTool(FrameHostType host, StructuralMaterialType material, bool openAllTree = false)
    {
        GLOBAL_STATE.FRAME_HOST_TYPE = host;
        GLOBAL_STATE.MATERIAL = material;
        GLOBAL_SETTINGS.OPEN_ALL_TREE = openAllTree;
    }

    [Fact]
    public void PartTreeOnAWoodFloorHasFloorIconsAndHidesTheCornerNodes()
    {
        SetTool(FrameHostType.FloorFrame, StructuralMaterialType.Wood);
        var config = new PartConfigurationVM();
        var tree = new PartOrSheathingConfigurationTreeWindowVM<PartConfigurationVM>(config);

        // A wood floor has ten nodes, and the corner node tag appears twice.
        Assert.Equal(new[] { "SheatingDimensions", "SheathingLayout", "DivisionProfile", "SheathingMark", "Opening", "LOutterCornerInner", "LOutterCornerInner", "FConnection", "TConnection", "SheathingCncNailing" },
            tree.TreeNodes.Select(x => x.TAG));
        // By default, the two corner nodes, TConnection and CNC nailing are hidden at indices 5,
        // 6, 8 and 9.
        Assert.Equal(new[] { true, true, true, true, true, false, false, true, false, false }, tree.TreeNodes.Select(x => x.IsVisible));
        // Floor-and-wood images are taken from the ImagesFloorWood folder.
        Assert.EndsWith(@"NonSheathingParts\ImagesFloorWood\Tree\floor paneling dimensions.png", tree.TreeNodes[0].ImageResourceName);
        Assert.EndsWith(@"NonSheathingParts\ImagesFloorWood\Tabs\SheatingDimensions\SheathingDimensionsTree_Tab1_2D.png", ((MouseMoveChangeImageTabBase)tree.TreeNodes[0].TabsProvider[0]).TabInnerImage);
        // The second tab of the layout node is bound to the config's own SplitSettings instance.
        Assert.Same(config.SplitSettings, ((MouseMoveChangeImageTabBase)tree.TreeNodes[1].TabsProvider[1]).Data);
        Assert.NotNull(config.SplitSettings.SplitS);
        Assert.Equal("globalCaptionOuterCorner", config.LConnectionSettings.OuterCorner.Caption);
        // The first tab of the FConnection node is hidden.
        Assert.False(tree.TreeNodes[7].TabsProvider[0].IsVisible);
    }

    [Fact]
    public void PartTreeShowsAndHidesNodesWhenThePartLayersVisibilityChanges()
    {
        SetTool(FrameHostType.FloorFrame, StructuralMaterialType.Wood);
        var config = new PartConfigurationVM();
        var tree = new PartOrSheathingConfigurationTreeWindowVM<PartConfigurationVM>(config);

        // Assigning Visibility updates the tree at once. With only HasFreeStart set, the Opening
        // node at index 4 is the one that changes, becoming hidden.
        config.Visibility = new PartConfigurationVM.VisibilitySettings(new PartLayerMetadata { HasFreeStart = true });
        Assert.Equal(new[] { true, true, true, true, false, false, false, true, false, false }, tree.TreeNodes.Select(x => x.IsVisible));

        // Opening modification leaves Opening as the only visible node.
        config.UpdateForOpeningModification(new ModifyOpeningPartLayerMetadata());
        Assert.Equal(new[] { "Opening" }, tree.TreeNodes.Where(x => x.IsVisible).Select(x => x.TAG));
    }

    [Fact]
    public void SheathingTreeShowsOnlyWhatThePartLayerUsesWhileUnusedTabsAreHidden()
    {
        SetTool(FrameHostType.WallFrame, StructuralMaterialType.Steel);
        var config = new SheathingConfigurationVM();
        var tree = new PartOrSheathingConfigurationTreeWindowVM<SheathingConfigurationVM>(config);
        // Node 5 is the first L-corner node. A steel wall takes its images from ImagesM.
        var lNode = tree.TreeNodes[5];
        Assert.EndsWith(@"\ImagesM\Tree\LConnectionTree.png", lNode.ImageResourceName);
        Assert.Contains(@"\ImagesM\Tabs\L\", ((MouseMoveChangeImageTabBase)lNode.TabsProvider[0]).TabOutterImage);

        config.Visibility = new SheathingConfigurationVM.VisibilitySettings(new PartLayerMetadata { LayerType = LayerType.Interior, HasLOuterCorner = true });
        // An interior layer with an outer L corner shows nodes 0 to 3 and the L node at index 5.
        Assert.Equal(new[] { true, true, true, true, false, true, false, false, false, false }, tree.TreeNodes.Select(x => x.IsVisible));
        // Of the four L tabs, only the first is visible.
        Assert.Equal(new[] { true, false, false, false }, lNode.TabsProvider.Select(x => x.IsVisible));
        Assert.Equal(new[] { true, false }, tree.TreeNodes[1].TabsProvider.Select(x => x.IsVisible));

        // With HideUnusedTabs off, the first nine nodes are shown whatever the metadata says.
        config.HideUnusedTabs = false;
        Assert.All(tree.TreeNodes.Take(9), x => Assert.True(x.IsVisible));

        config.UpdateForOpeningModification(new ModifyOpeningPartLayerMetadata());
        Assert.Equal(new[] { "Opening" }, tree.TreeNodes.Where(x => x.IsVisible).Select(x => x.TAG));
        // On the Opening node, only the second of its two tabs is visible.
        Assert.Equal(new[] { false, true }, tree.TreeNodes[4].TabsProvider.Select(x => x.IsVisible));
    }

    [Fact]
    public void TreeNodeInfosFollowHostConfigurationAndMaterial()
    {
        // The global host is WallFrame, but each TreeNodesInfoVM below follows the host passed to
        // it.
        SetTool(FrameHostType.WallFrame, StructuralMaterialType.Wood);
        var floor = new TreeNodesInfoVM(FrameHostType.FloorFrame);
        Assert.Equal("FloorOpeningFrame", floor.OpeningFraming.PreviewResourceImage);
        Assert.False(floor.DoorFraming.IsVisible);
        Assert.EndsWith(@"Tree\FloorFrame\ContinuousNoging.png", floor.Nogging2.ResourceImage);
        Assert.Equal("FloorWindowFraming_Sill", floor.GetPreviewImage("WindowFraming", StudType.SillStud));
        Assert.Equal("RoofWallFrame", TreeNodesInfoVM.GetRoofInfo().CommonSettings.PreviewResourceImage);
        // Nogging on a steel wall previews as Bridging.
        Assert.Equal("Bridging", new TreeNodesInfoVM(FrameHostType.WallFrame, StructuralMaterialType.Steel).Nogging.PreviewResourceImage);

        var log = TreeNodesInfoVM.GetLogInfo(FrameHostType.WallFrame);
        Assert.Equal("LogWindowFraming_King_Studs", log.GetPreviewImage("WindowFraming", StudType.KingStud));
        Assert.Equal("LogWallFraming_Bottom_Plate_Cut", log.DoorFraming.PreviewResourceImage);
        Assert.Equal("NailerWallFrame", TreeNodesInfoVM.GetNailerInfo(FrameHostType.WallFrame, ValraDor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.Config.ConfigurationType.Wood).CommonSettings.PreviewResourceImage);
        Assert.Equal("Horizontal Siding", TreeNodesInfoVM.GetSidingInfo(FrameHostType.WallFrame).Nogging.DisplayName);
        var vertical = TreeNodesInfoVM.GetVerticalSidingInfo(FrameHostType.WallFrame);
        Assert.Equal("VerticalSidingWallFraming_Top_Plate", vertical.GetPreviewImage("WallFraming", StudType.TopStud));
        var batten = TreeNodesInfoVM.GetBattenInfo(FrameHostType.RoofFrame);
        Assert.EndsWith(@"Tree\Roof_Batten\Common_Settings.png", batten.CommonSettings.ResourceImage);
        Assert.Equal("BattenWallFraming_Bottom_Plate_Cut", batten.GetPreviewImage("Bottom_Plate_Cut", StudType.BottomStud));

        var copy = new TreeNodesInfoVM();
        // SetTo copies references, so the copy holds the very same Nogging object.
        batten.SetTo(copy);
        Assert.Same(batten.Nogging, copy.Nogging);
        Assert.Equal(batten.Ft, copy.Ft);

        var window = new NameIRuleParameterProviderExtended { TAG = "WindowFraming", IsVisible = true };
        var bridging = new NameIRuleParameterProviderExtended { TAG = "Bridging" };
        // Filling a node collection matches each node by its TAG. WindowFraming receives the
        // window image, and Bridging receives the nogging display name.
        floor.SetTo(new ObservableCollectionEx<NameIRuleParameterProviderExtended> { window, bridging });
        Assert.Equal(floor.WindowFraming.ResourceImage, window.ImageResourceName);
        Assert.Equal(floor.Nogging.DisplayName, bridging.Name);
    }

    [Fact]
    public void ConcreteToolHidesRidgeBraceAndNoggingUnlessTheWholeTreeIsOpen()
    {
        SetTool(FrameHostType.WallFrame, StructuralMaterialType.Concrete);
        // With concrete, the concrete-dependent parts, such as the siding brace, are hidden unless
        // OPEN_ALL_TREE is set.
        Assert.False(TreeNodesInfoVM.IsConcreteVisible());
        Assert.False(TreeNodesInfoVM.GetSidingInfo(FrameHostType.FloorFrame).Brace.IsVisible);
        SetTool(FrameHostType.WallFrame, StructuralMaterialType.Concrete, true);
        Assert.True(TreeNodesInfoVM.IsConcreteVisible());
        SetTool(FrameHostType.WallFrame, StructuralMaterialType.Wood);
        // Other materials are visible whatever the flag is.
        Assert.True(TreeNodesInfoVM.IsConcreteVisible());
    }

    [Fact]
    public void TabNamesComeFromStudTypesWithRowNumbersAndOneNestedLevel()
    {
        SetTool(FrameHostType.WallFrame, StructuralMaterialType.Wood);
        // Index 2 is zero-based, so it is shown as the third nogging.
        var nogging = new NoggingInfoVM { StudsType = StudType.NoggingStud, Index = 2 };
        var custom = new NoggingInfoVM { TAG = "CustomDisplayName", DisplayName = "Mine" };
        var block = new NoggingBlockVm { StudsType = StudType.NoggingStud, Index = 1 };
        var opening = new DoubleTabOpeningRuleParameterProviderBase { StudsType = StudType.KingStud, GroupName = "King" };
        // The block sits one level down, inside a rule parameter's value of the opening provider.
        opening.RuleParameters.Add(new RuleParameterExtended { ValueObject = new ProviderList { block } });
        var untyped = new NoggingBlockVm { GroupName = "Group" };
        var tabs = new ObservableCollectionEx<NameIRuleParameterProviderExtended>
        {
            new NameIRuleParameterProviderExtended { TAG = "Nogging", RuleParamProvider = new ProviderList { nogging, custom, opening, untyped } },
            new NameIRuleParameterProviderExtended { TAG = "DetailsOnStud", RuleParamProvider = new ProviderList { new NoggingInfoVM { DisplayName = "Kept" } } }
        };

        // Only the providers under the Nogging node are renamed. The DetailsOnStud node is left as
        // it was.
        new TreeNodesInfoVM().SetTabNames(tabs, StructuralMaterialType.Wood);

        // The top-level nogging is numbered in Roman numerals as Index + 1, giving III.
        Assert.Equal("Nogging Stud III", nogging.DisplayName);
        // The CustomDisplayName tag keeps the display name set by hand.
        Assert.Equal("Mine", custom.DisplayName);
        // The opening has no number, so it shows the stud type name and ignores its GroupName
        // "King".
        Assert.Equal("King Stud", opening.DisplayName);
        // The nested block is reached too and numbered in Arabic as Index + 1 = 2.
        Assert.Equal("Nogging Stud 2", block.DisplayName);
        // Without a stud type, the display name falls back to GroupName.
        Assert.Equal("Group", untyped.DisplayName);
        Assert.Equal("Kept", tabs[1].RuleParamProvider[0].DisplayName);
    }
}
