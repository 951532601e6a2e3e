/*
 * Tests the framing UI's builders and view models. Covered are tab builders, tab images that
 * follow the smart assemblies settings, a dimension side item's name and change notices, writing
 * mark parameters onto an element, the name-entry dialog's OK rule, and host type layer links
 * persisted in a document parameter.
 */
using System.Collections.Generic;
using System.Linq;
using Ac.Revit.Framing4D.UI.ViewModels;
using Ac.Revit.Framing4D.UI.ViewModels.FrameHostTypes;
using Autodesk.Revit.DB;
using ValraDor.CommonControls.UI.TreeConfiguration.Classes;
using ValraDor.Revit.FramingExtensions4D;
using ValraDor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig;
using ValraDor.Revit.FramingExtensions4D.Forms;
using ValraDor.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.MessageViewModels;
using ValraDor.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Cnc;
using ValraDor.Revit.FramingExtensions4D.Forms.SmartAssemblies;
using ValraDor.Revit.FramingExtensions4D.Forms.SmartAssemblies.DimensioningConfig;
using ValraDor.Revit.FramingExtensions4D.Forms.SmartAssemblies.Priority;
using ValraDor.Wpf.Extensions.EventsHandlers.WeakAction;
using Xunit;

namespace ValraDor.Tests;

public class FormsTests
{
    [Fact]
    public void TabBuildersBuildTheirTabs()
    {
        var added = new List<TreeViewTabProviderWithAddRemove>();
        var tab = AddRemoveConfigurationTabBuilder.InitNew().SetTagName("SheetingTrimmingConfigTab").SetDisplayName("Trim")
            .SetAddTabAction(new WeakAction<TreeViewTabProviderWithAddRemove>(added.Add, true)).SetDataContext(7).Build();
        // Executing AddTabCommand passes the tab itself to the add action, as the Assert.Same
        // below confirms.
        tab.AddTabCommand.Execute(null);
        Assert.Equal(("SheetingTrimmingConfigTab", "Trim", 7), (tab.TAG, tab.DisplayName, tab.Data));
        // The image comes from a fixed base name, not from the tag: SheetingTrimmingConfigTab
        // shows CNC\SidingNailing_Tab_2D.png.
        Assert.EndsWith(@"CNC\SidingNailing_Tab_2D.png", tab.TabInnerImage);
        Assert.Same(tab, Assert.Single(added));
        // RemoveTabCommand must not be executable on this tab.
        Assert.False(tab.RemoveTabCommand.CanExecute(null));

        // The inner image is the base name plus "_2D.png" under CNC, so "PadsNailing_Tab" gives
        // CNC\PadsNailing_Tab_2D.png. DisplayName was never set and stays null, and the outer
        // image is hidden.
        var nailing = new TreeConfigTabBuilder<CncNailingTab>().SetTagName("Pads").SetBaseImageName("PadsNailing_Tab").SetGroupBoxDisplayName("Group").Build();
        Assert.Equal(("Pads", "Group", false), (nailing.TAG, nailing.GroupBoxDisplayName, nailing.TabOutterImageVisible));
        Assert.EndsWith(@"CNC\PadsNailing_Tab_2D.png", nailing.TabInnerImage);
        Assert.Null(nailing.DisplayName);
    }

    [Fact]
    public void SmartAssembliesTabImagesFollowTheSettings()
    {
        var settings = new SmartAssembliesSettingsVM();
        var tree = new SmartAssembliesTreeWindowVM(settings);
        // ToDictionary throws on a repeated TAG, so every tab in the tree must have its own tag.
        var tabs = tree.TreeNodes.SelectMany(x => x.TabsProvider).Cast<TreeViewTabProviderBase>().ToDictionary(x => x.TAG);
        Assert.Equal(@"..\Resources\Images\SM\Tabs\CommonDimensioningF.png", tabs["CommonDimensioningInView"].TabInnerImage);

        settings.MainElementPriorities.Priorities[2].CreateDimensions = true;
        settings.PositioningRule = DimensionPositioningRules.NoRule;
        settings.JoinOpeningsInOneLine = true;
        settings.CutIsOpeningIfBiggerThen = 10;
        settings.DimesnionPrioritys.Priority.Find(x => x.Item == DimensionableItemType.Openings).IsSelected = true;
        settings.DimesnionPrioritys.NotePositioningSettings.JoinDimensionCorners = true;

        // The tab objects were collected before the settings changed, yet now report other names.
        // Their images therefore follow the live settings object: CommonDimensioningF gains B and
        // becomes CommonDimensioningFB.
        Assert.EndsWith("CommonDimensioningFB.png", tabs["CommonDimensioningInView"].TabInnerImage);
        Assert.EndsWith("OpeningsNSJDO.png", tabs["Openings"].TabInnerImage);
        Assert.EndsWith("DimensionPrioritySideOO.png", tabs["DimensioningPriority"].TabOutterImage);
        Assert.EndsWith("NotePositioningC.png", tabs["NotesPositioning"].TabInnerImage);

        // After Front is set false and Back true, Front must read true and be read-only. Clearing
        // Back and Side makes Front editable again.
        settings.VisibilityMainElement.Front = false;
        settings.VisibilityMainElement.Back = true;
        Assert.True(settings.VisibilityMainElement.Front);
        Assert.True(settings.VisibilityMainElement.IsMainGeomentryFrontReadOnly);
        settings.VisibilityMainElement.Back = settings.VisibilityMainElement.Side = false;
        Assert.False(settings.VisibilityMainElement.IsMainGeomentryFrontReadOnly);
    }

    [Fact]
    public void DimensionSideItemIsNamedByPositionAndTellsChanges()
    {
        // Position is set before the handler is attached, so only the CreateDimensions change is
        // recorded. The Sides position gives the name "labelSideElementsInView".
        var item = new DimensionSideAndJoinBetweenItem { Position = DimensionElementsInViewPosition.Sides };
        var changed = new List<string>();
        item.PropertyChanged += (sender, e) => changed.Add(e.PropertyName);
        item.CreateDimensions = true;
        Assert.Equal("labelSideElementsInView", item.Name);
        Assert.Equal(new[] { nameof(item.CreateDimensions) }, changed);
    }

    [Fact]
    public void MarkParametersWithFramingLayerWriteFramingThenMark()
    {
        var element = new Element();
        var framing = element.AddParameter(new Parameter("Framing", StorageType.String));
        // The read-only "Framing Layer" parameter refuses Set, so it stays null although
        // FramingLayer is given.
        var layer = element.AddParameter(new Parameter("Framing Layer", StorageType.String) { IsReadOnly = true });
        var mark = element.AddParameter(new Parameter("Mark", StorageType.String, BuiltInParameter.ALL_MODEL_MARK));
        var grade = element.AddParameter(new Parameter("FM Wood Grade", StorageType.String));

        // Without the second argument the wood grade is not written; Apply(element, true) below
        // writes "C24".
        new MarkParametersWithFramingLayer { Framing = "F1", FramingLayer = "L2", Mark = "W-3", WoodGrade = "C24" }.Apply(element);

        Assert.Equal(("F1", null, "W-3", null), (framing.AsString(), layer.AsString(), mark.AsString(), grade.AsString()));
        new MarkParametersWithFramingLayer { WoodGrade = "C24" }.Apply(element, true);
        Assert.Equal("C24", grade.AsString());
    }

    [Fact]
    public void GetValueIsOkOnlyForAValidChangedUnreservedName()
    {
        var vm = new GetValueViewModel("Wall A");
        vm.SetReservedValues(new[] { "Wall B" });
        bool? closed = null;
        vm.Close += result => closed = result;
        int asked = 0;
        vm.OkCommand.CanExecuteChanged += (sender, e) => asked++;

        // OK stays disabled for the unchanged start value, a reserved name and a name containing a
        // colon. Only "Wall C" enables it.
        Assert.False(vm.OkCommand.CanExecute(null));
        vm.Value = "Wall B";
        Assert.False(vm.OkCommand.CanExecute(null));
        vm.Value = "Wall: C";
        Assert.False(vm.OkCommand.CanExecute(null));
        vm.Value = "Wall C";
        Assert.True(vm.OkCommand.CanExecute(null));
        vm.OkCommand.Execute(null);
        // Executing OK raises Close with true. By then CanExecuteChanged must have fired three
        // times.
        Assert.Equal((true, 3), (closed, asked));
    }

    [Fact]
    public void HostTypeLinksFollowRenamedAndDeletedConfigurationsAndStayInTheDocument()
    {
        var document = new Document();
        document.ProjectInformation.AddParameter(new Parameter(FrameHostTypesMegaConfig.StorageParameterName, StorageType.String));
        var links = FrameHostTypesMegaConfig.GetAllLinkInfo(document);
        Assert.Empty(links.LayerLinks);
        links.AddNewSheathingConfig(new FrameConfigurationBase("OSB", "g1", Config.ConfigurationType.NONE, 0));
        links.AddNewPanelingConfig(new FrameConfigurationBase("Panel", "g2", Config.ConfigurationType.NONE, 0));
        links.LayerLinks.Add(new HostTypeLayerLink { HostTypeName = "Wall 1", ConfigurationGuid = "g1", ConfigurationName = "OSB" });
        // Two links for "Wall 1": layer 0, the default index, points to g1 and layer 1 to g2.
        links.LayerLinks.Add(new HostTypeLayerLink { HostTypeName = "Wall 1", LayerIndex = 1, ConfigurationGuid = "g2", ConfigurationName = "Panel" });

        // Renaming g1 must carry the new name into its link. Deleting g2 must reset its link to
        // "<None>" with a null GUID. Persist writes it all into the parameter.
        links.RenameSheathingConfig("g1", "OSB 12");
        links.DeletePanelingConfig("g2");
        links.Persist();

        // Reading again from the document checks what was persisted, not the in-memory object.
        var stored = FrameHostTypesMegaConfig.GetAllLinkInfo(document);
        Assert.Equal("OSB 12", Assert.Single(stored.SheathingConfigs).Name);
        Assert.Empty(stored.PanelingConfigs);
        Assert.Equal(new[] { ("OSB 12", "g1"), ("<None>", null) }, stored.LayerLinks.Select(x => (x.ConfigurationName, x.ConfigurationGuid)));
    }
}
