/*
 * Tests small standalone helpers. These cover line equality by end points, text lookup with a
 * fallback, placeholder parameter infos recognised by their uid checks, a cuts precollector that
 * hands back its own list, and a radiator symbol's text form.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using ValraDor.BimCore.Enums;
using ValraDor.Geometry;
using ValraDor.GeometryAnalyzer.GeometryParsers.CutParsing.Cuts;
using ValraDor.GeometryAnalyzer.Models;
using ValraDor.Revit.Extentions.Calculate.Heating;
using ValraDor.Revit.Extentions.Common.Controls.SortMarkClasses.HellperClasses;
using ValraDor.SmartBrowser.Mui;
using Xunit;

namespace ValraDor.Tests;

public class SmallPartsTests
{
    [Fact]
    public void LineComparerMatchesLinesByTheirEndPointsInOrder()
    {
        var a = Line.CreateBound(new XYZ(0, 0, 0), new XYZ(1, 2, 0));
        var same = Line.CreateBound(new XYZ(0, 0, 0), new XYZ(1, 2, 0));
        var reversed = Line.CreateBound(new XYZ(1, 2, 0), new XYZ(0, 0, 0));
        var comparer = new LineComparer();

        Assert.True(comparer.Equals(a, same));
        Assert.Equal(comparer.GetHashCode(a), comparer.GetHashCode(same));
        // End points are compared in order, so the same segment reversed is not equal.
        Assert.False(comparer.Equals(a, reversed));
        Assert.False(comparer.Equals(a, null));
        // Of the three lines, a and same collapse into one, which leaves 2.
        Assert.Equal(2, new List<Line> { a, same, reversed }.Distinct(comparer).Count());

        var unbound = Line.CreateUnbound(XYZ.Zero, XYZ.BasisX);
        // An unbound line equals itself, so the same instance twice collapses to one.
        Assert.Single(new List<Line> { unbound, unbound }.Distinct(comparer));
        // Two unbound lines built separately from the same origin and direction are still not
        // equal.
        Assert.False(comparer.Equals(unbound, Line.CreateUnbound(XYZ.Zero, XYZ.BasisX)));
    }

    [Fact]
    public void SmartBrowserMuiGivesTheDefaultTextOrTheCode()
    {
        // When a default is given, the default text comes back. Without one, the key itself is
        // returned.
        Assert.Equal("Export", SmartBrowserMui.GetString("mlExport", "Export"));
        Assert.Equal("mlExport", SmartBrowserMui.GetString("mlExport"));
    }

    [Fact]
    public void ParamInfoPlaceholdersCarryTheirUidsAndCaptions()
    {
        var byConfig = AdditionalCalculatedParamInfoUtils.ConstructByConfigurationParamInfo();
        var createShared = AdditionalCalculatedParamInfoUtils.ConstructCreateSharedParamParameterInfo();
        var sortMark = AdditionalCalculatedParamInfoUtils.ConstructSortMarkNumberParameterData();

        Assert.True(byConfig.Uid.IsByConfigParam());
        Assert.Equal("<Select Predefined Configuration with Parameter>", byConfig.Name);
        Assert.True(AdditionalCalculatedParamInfoUtils.ConstructCreateSharedParamParamInfo().Uid.IsCreateSharedParamGuid());
        Assert.True(createShared.Virtual);
        Assert.True(createShared.Uid.IsCreateSharedParamGuid());
        Assert.True(sortMark.Uid.IsCalculatedSortMarkParamGuid());
        Assert.Equal(ParameterSource.CalculatedObject, sortMark.Source);
        Assert.Equal(StorageType.Integer, sortMark.ParamStorageType);
        Assert.True(sortMark.IsReadOnly);
        // Lower-casing the uid breaks the match, so the check is case-sensitive.
        Assert.False(byConfig.Uid.ToLowerInvariant().IsByConfigParam());
        // A null string gives false and does not throw.
        Assert.False(((string)null).IsCalculatedSortMarkParamGuid());
    }

    [Fact]
    public void EmptyCutsPrecollectorReturnsItsOwnList()
    {
        var collector = new CutsPrecollectorEmpty();
        collector.Cuts.Add(new CutInfo());
        // The arguments are ignored, and the very list held in Cuts is returned.
        Assert.Same(collector.Cuts, collector.CollectPossibleCuts(null, new List<FaceInfo>()));
    }

    [Fact]
    public void RadiatorSymbolInfoPrintsSymbolPowerAndLength()
    {
        var symbol = new Document().Add(new FamilySymbol());
        // The expected text formats 1.5 with the current culture, the same way ToString does.
        Assert.Equal($"symbolId={symbol.Id};Power={1.5};Length=2", new RadiatorSymbolInfo(symbol, 1.5, 2).ToString());
    }
}
