/*
 * Holds the settings of a Howick machine-file export: the CNC element collection, whether labels
 * and commands are inverted, a lazily built function that names each export file, and whether an
 * existing file is deleted. The base exporter takes these in its constructor and exposes them
 * read-only. The V2 exporter adds either a document with a total frame or a truss, depending on
 * which constructor runs. ICncExporter declares no members and only groups the exporter types.
 */
using System;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using ValraDor.ElementExtentions;
using ValraDor.ElementExtentions.StorageClasses.CNC;
using ValraDor.Revit.FramingExtensions4D.Classes.DataClasses;

namespace ValraDor.CncUtils.HowickV2
{
    /// <summary>Common contract of the Howick machine-file exporters.</summary>
    public interface ICncExporter
    {
    }

    /// <summary>Standard Howick machine-file exporter of a CNC element collection.</summary>
    public class HowickExporter : ICncExporter
    {
        public HowickExporter(
            CNCElementCollection cncFrame,
            bool isInverseLabels,
            bool isInverseCommands,
            Lazy<Func<Element, DocumentContainer, string, string>> exportFileNameProvider,
            bool deleteFileIfExists)
        {
            CncFrame = cncFrame;
            IsInverseLabels = isInverseLabels;
            IsInverseCommands = isInverseCommands;
            ExportFileNameProvider = exportFileNameProvider;
            DeleteFileIfExists = deleteFileIfExists;
        }

        public CNCElementCollection CncFrame { get; }
        public bool IsInverseLabels { get; }
        public bool IsInverseCommands { get; }
        /// <summary>
        /// The naming function is built only when Value is first read, not when the exporter is
        /// constructed. It maps an element, a document container and a string to a file name.
        /// </summary>
        public Lazy<Func<Element, DocumentContainer, string, string>> ExportFileNameProvider { get; }
        public bool DeleteFileIfExists { get; }
    }

    /// <summary>Howick Pyro EN 1090 exporter: also needs the frame (document and total frame) or the truss.</summary>
    public class HowickExporterV2 : HowickExporter
    {
        /// <summary>
        /// Frame-based export: Truss stays null, so Frame or Truss being set tells which kind of
        /// export this instance describes.
        /// </summary>
        public HowickExporterV2(
            CNCElementCollection cncFrame,
            Document doc,
            TotalFrame frame,
            bool isInverseLabels,
            bool isInverseCommands,
            Lazy<Func<Element, DocumentContainer, string, string>> exportFileNameProvider,
            bool deleteFileIfExists)
            : base(cncFrame, isInverseLabels, isInverseCommands, exportFileNameProvider, deleteFileIfExists)
        {
            Document = doc;
            Frame = frame;
        }

        /// <summary>
        /// Truss-based export: Document and Frame stay null here.
        /// </summary>
        public HowickExporterV2(
            CNCElementCollection cncFrame,
            Truss truss,
            bool isInverseLabels,
            bool isInverseCommands,
            Lazy<Func<Element, DocumentContainer, string, string>> exportFileNameProvider,
            bool deleteFileIfExists)
            : base(cncFrame, isInverseLabels, isInverseCommands, exportFileNameProvider, deleteFileIfExists)
        {
            Truss = truss;
        }

        public Document Document { get; }
        public TotalFrame Frame { get; }
        public Truss Truss { get; }
    }
}
