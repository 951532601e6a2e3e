using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Runtime.CompilerServices;
using ValraDor.CommonControls.UI.TreeConfiguration.Classes;
using ValraDor.Repository.Configuration;
using ValraDor.Repository.Repositories.Implementations;
using ValraDor.Revit.Extentions.Utilities;
using ValraDor.Wpf.Extensions.EventsHandlers.WeakAction;
using ValraDor.Wpf.Extensions.ObservableCollections;
using Xunit;

namespace ValraDor.Tests;

public class CommonControlsTests
{
    [Fact]
    public void ObservableCollectionExReportsItemChangesOnlyWhileTheItemIsIn()
    {
        var kept = new TreeViewTabProviderBase();
        var removed = new TreeViewTabProviderBase();
        var replaced = new TreeViewTabProviderBase();
        var collection = new ObservableCollectionEx<TreeViewTabProviderBase> { kept, removed, replaced };
        var changes = new List<(object, string)>();
        collection.ItemPropertyChanged += (sender, e) => changes.Add((sender, e.PropertyName));

        collection.Remove(removed);
        collection[1] = new TreeViewTabProviderBase();
        removed.IsVisible = false;
        replaced.IsVisible = false;
        kept.IsVisible = false;
        collection.Clear();
        kept.IsVisible = true;

        Assert.Equal(new[] { ((object)kept, nameof(TreeViewTabProviderBase.IsVisible)) }, changes);
    }

    private sealed class Counter
    {
        public int Count;
        public void Add(TreeViewTabProviderWithAddRemove tab) => Count++;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static WeakAction<TreeViewTabProviderWithAddRemove> ActionOnOwnCounter(bool keepTargetAlive, List<WeakReference> counters)
    {
        var counter = new Counter();
        counters.Add(new WeakReference(counter));
        return new WeakAction<TreeViewTabProviderWithAddRemove>(counter.Add, keepTargetAlive);
    }

    [Fact]
    public void AddRemoveTabRunsItsActionsWithItselfWhileTheirTargetsLive()
    {
        var counters = new List<WeakReference>();
        var kept = ActionOnOwnCounter(true, counters);
        var weak = ActionOnOwnCounter(false, counters);
        GC.Collect();
        GC.WaitForPendingFinalizers();

        var removedTabs = new List<TreeViewTabProviderWithAddRemove>();
        var tab = new TreeViewTabProviderWithAddRemove(kept, new WeakAction<TreeViewTabProviderWithAddRemove>(removedTabs.Add, true),
            canRemoveTab: new WeakFunc<bool>(() => removedTabs.Count == 0, true));
        tab.AddTabCommand.Execute(null);
        weak.Execute(tab);

        Assert.Equal(1, ((Counter)counters[0].Target).Count);
        Assert.False(counters[1].IsAlive);
        Assert.True(tab.RemoveTabCommand.CanExecute(null));
        tab.RemoveTabCommand.Execute(null);
        Assert.Same(tab, Assert.Single(removedTabs));
        Assert.False(tab.RemoveTabCommand.CanExecute(null));
        Assert.False(new TreeViewTabProviderWithAddRemove(null, null).AddTabCommand.CanExecute(null));
    }

    public class NamedConfig : IXmlConfiguration, IXmlConfigurationWithPersistance<NamedConfig>
    {
        public string GUID { get; set; }
        public string ConfigurationName { get; set; }
    }

    [Fact]
    public void GenericRepositoryKeepsConfigurationsByGuidInItsFolder()
    {
        string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        try
        {
            var repository = new GenericRepository<NamedConfig>(folder);
            var config = new NamedConfig { ConfigurationName = "Outer OSB" };
            repository.Save(config);
            repository.Save(new NamedConfig { ConfigurationName = "Inner GKB" });

            var found = new GenericRepository<NamedConfig>(folder).GetConfigBaseInfo(false).Find(x => x.GUID == config.GUID);
            Assert.Equal("Outer OSB", found.ConfigurationName);

            repository.Delete(config.GUID);
            Assert.Null(repository.Get(config.GUID));
            Assert.Equal("Inner GKB", Assert.Single(repository.GetConfigBaseInfo(true)).ConfigurationName);
        }
        finally
        {
            Directory.Delete(folder, true);
        }
    }

    [Fact]
    public void FileNameIsValidOnlyWithoutWindowsReservedCharacters()
    {
        Assert.True(FileNameUtils.IsFileNameValid("Wall 2x4 (OSB)", false));
        Assert.False(FileNameUtils.IsFileNameValid("Wall: OSB", false));
        Assert.False(FileNameUtils.IsFileNameValid("a\\b", false));
        Assert.False(FileNameUtils.IsFileNameValid(" ", false));
        Assert.False(FileNameUtils.IsFileNameValid("", false));
    }
}
