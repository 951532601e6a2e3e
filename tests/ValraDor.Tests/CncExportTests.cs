using System;
using System.Diagnostics;
using System.IO;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using BTLxXml;
using ValraDor.CncUtils.HowickV2;
using ValraDor.CncUtils.Model.FileNamimg.Providers;
using ValraDor.CncWood.Service.CncDataFormat;
using ValraDor.CncWood.Service.CncDataFormat.Implementations.Btlx;
using ValraDor.CncWood.Service.Frame.LayeredFrame.Parsed;
using ValraDor.ElementExtentions;
using ValraDor.ElementExtentions.StorageClasses.CNC;
using ValraDor.ElementExtentions.StorageClasses.CNC.DataClasses;
using ValraDor.GeometryAnalyzer.GeometryParsers.BrickParsers;
using ValraDor.Revit.FramingExtensions4D.Classes.DataClasses;
using Xunit;

namespace ValraDor.Tests;

public class CncExportTests
{
    private static readonly Lazy<Func<Element, DocumentContainer, string, string>> FileName = new(() => (e, d, s) => s);

    [Fact]
    public void HowickFactoryGivesV2OnlyForPyroEn1090()
    {
        var cnc = new CNCElementCollection();
        var doc = new Document();
        var frame = new TotalFrame(null);
        var truss = doc.Add(new Truss());

        var v2 = Assert.IsType<HowickExporterV2>(HowickExporterFactory.Create(cnc, CncType.HowickPyroEn1090Revit2026, doc, frame, true, false, FileName, true));
        Assert.Same(doc, v2.Document);
        Assert.Same(frame, v2.Frame);
        Assert.Same(cnc, v2.CncFrame);
        var v2Truss = Assert.IsType<HowickExporterV2>(HowickExporterFactory.Create(cnc, CncType.HowickPyroEn1090Revit2026, truss, true, false, FileName, true));
        Assert.Same(truss, v2Truss.Truss);

        // Any other Howick type gives the standard HowickExporter. With the flags true, false,
        // FileName, true it must report IsInverseLabels true and IsInverseCommands false.
        var standard = Assert.IsType<HowickExporter>(HowickExporterFactory.Create(cnc, CncType.HowickV2, doc, frame, true, false, FileName, true));
        Assert.True(standard.IsInverseLabels);
        Assert.False(standard.IsInverseCommands);
        Assert.IsType<HowickExporter>(HowickExporterFactory.Create(cnc, CncType.Howick, truss, false, false, FileName, false));
    }

    /// <summary>
    /// The provider reads the project number from the document's ProjectInformation. It gives ""
    /// when that parameter is absent and also for a null element, rather than throwing.
    /// </summary>
    [Fact]
    public void ProjectNumberNamesTheExportFiles()
    {
        var doc = new Document();
        var wall = doc.Add(new Element());
        var provider = new ProjectNumberProvider();
        Assert.Equal("", provider.Provide(wall));
        Assert.Equal("", provider.Provide(null));

        // The parameter carries both the name and the PROJECT_NUMBER built-in id, so the stub
        // finds it by either lookup. It goes on the ProjectInfo that the Document constructor
        // adds.
        doc.ProjectInformation.AddParameter(new Parameter("Project Number", StorageType.String, BuiltInParameter.PROJECT_NUMBER)).Set("P-104");
        Assert.Equal("P-104", provider.Provide(wall));
        // FileNameProviderBtl wraps the provider and appends the extension, so "P-104" becomes
        // "P-104.btl".
        Assert.Equal("P-104.btl", FileNameProviderBtl.Create(provider).Provide(wall));
    }

    /// <summary>
    /// The part takes its Length from the brick's ParsedBeam, 3 here, and keeps the brick, host and
    /// layer by reference.
    /// </summary>
    [Fact]
    public void BrickPartLinksBackToItsSourceOrIsNull()
    {
        var provider = new BrickAsPartProvider(null, new BtlxCutsManager(), new PartProviderHelper());
        var host = new ParsedHost();
        var layer = new ParsedLayerPaneling();
        var brick = new ParsedBrick { ParsedBeam = new ParsedBeam { Length = 3, Width = 0.2, Height = 0.4 } };

        PartType part = provider.Provide(new BrickAsPartProviderArgs(host, layer, brick));
        Assert.Same(brick, part.ParsedBrick);
        Assert.Same(host, part.ParsedHost);
        Assert.Same(layer, part.ParsedLayer);
        Assert.Equal(3, part.Length);

        // A brick with no ParsedBeam must make Provide give null. The captured Trace output shows
        // the exception was caught and written out instead of thrown.
        var log = new StringWriter();
        var listener = new TextWriterTraceListener(log);
        Trace.Listeners.Add(listener);
        try
        {
            Assert.Null(provider.Provide(new BrickAsPartProviderArgs(host, layer, new ParsedBrick())));
        }
        finally
        {
            Trace.Listeners.Remove(listener);
        }
        // Flush pushes all the listener's output into the StringWriter before it is read.
        listener.Flush();
        Assert.Contains("Exception", log.ToString());
    }
}
