using System;
using ValraDor.ElementExtentions;
using ValraDor.ElementExtentions.StorageClasses.CNC;
using ValraDor.ElementExtentions.StorageClasses.CNC.DataClasses;
using ValraDor.Revit.FramingExtensions4D.Classes.DataClasses;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;

namespace ValraDor.CncUtils.HowickV2
{
    /// <summary>
    /// Chooses the exporter for a CNC format. Only HowickPyroEn1090Revit2026 gets HowickExporterV2;
    /// every other CncType value, including any added later, falls through to HowickExporter.
    /// </summary>
    public static class HowickExporterFactory
    {
        /// <summary>
        /// Creates an appropriate CNC exporter based on the specified CNC type.
        /// </summary>
        /// <param name="cncFrame">The collection of CNC elements to export</param>
        /// <param name="cncType">The type of CNC format to use</param>
        /// <param name="doc">The Revit document (required for V2)</param>
        /// <param name="frame">The frame data (required for V2)</param>
        /// <param name="isInverseLabels">Whether to use inverse labels</param>
        /// <param name="isInverseCommands">Whether to use inverse commands</param>
        /// <param name="exportFileNameProvider">Function to generate export file names</param>
        /// <param name="deleteFileIfExists">Whether to delete existing files before writing</param>
        /// <returns>An ICncExporter implementation</returns>
        public static ICncExporter Create(
            CNCElementCollection cncFrame,
            CncType cncType,
            Document doc,
            TotalFrame frame,
            bool isInverseLabels,
            bool isInverseCommands,
            Lazy<Func<Element, DocumentContainer, string, string>> exportFileNameProvider,
            bool deleteFileIfExists)
        {
            // The framing overload hands the document and frame only to the V2 exporter, so for
            // other formats doc and frame are accepted but never used.
            switch (cncType)
            {
                case CncType.HowickPyroEn1090Revit2026:
                    // V2 is built from the document and total frame in addition to the element
                    // collection, unlike the standard exporter.
                    return new HowickExporterV2(
                        cncFrame,
                        doc,
                        frame,
                        isInverseLabels,
                        isInverseCommands,
                        exportFileNameProvider,
                        deleteFileIfExists);

                // Any unlisted CncType lands here, so a new format that needs its own exporter
                // must get an explicit case above or it silently uses the standard one.
                default:
                    return new HowickExporter(
                        cncFrame,
                        isInverseLabels,
                        isInverseCommands,
                        exportFileNameProvider,
                        deleteFileIfExists);
            }
        }

        /// <summary>
        /// Creates an appropriate CNC exporter for truss elements based on the specified CNC type.
        /// </summary>
        /// <param name="cncFrame">The collection of CNC elements to export</param>
        /// <param name="cncType">The type of CNC format to use</param>
        /// <param name="truss">The truss element to export</param>
        /// <param name="isInverseLabels">Whether to use inverse labels</param>
        /// <param name="isInverseCommands">Whether to use inverse commands</param>
        /// <param name="exportFileNameProvider">Function to generate export file names</param>
        /// <param name="deleteFileIfExists">Whether to delete existing files before writing</param>
        /// <returns>An ICncExporter implementation</returns>
        public static ICncExporter Create(
            CNCElementCollection cncFrame,
            CncType cncType,
            Truss truss,
            bool isInverseLabels,
            bool isInverseCommands,
            Lazy<Func<Element, DocumentContainer, string, string>> exportFileNameProvider,
            bool deleteFileIfExists)
        {
            // Same selection rule as the framing overload; keep the two switches in step when
            // adding a format.
            switch (cncType)
            {
                case CncType.HowickPyroEn1090Revit2026:
                    // For trusses, V2 receives the truss element itself instead of a document and
                    // frame.
                    return new HowickExporterV2(
                        cncFrame,
                        truss,
                        isInverseLabels,
                        isInverseCommands,
                        exportFileNameProvider,
                        deleteFileIfExists);

                default:
                    // The standard exporter never sees the truss, so truss and frame exports build
                    // it identically from the collection.
                    return new HowickExporter(
                        cncFrame,
                        isInverseLabels,
                        isInverseCommands,
                        exportFileNameProvider,
                        deleteFileIfExists);
            }
        }
    }
}
