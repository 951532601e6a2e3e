/*
 * Builds placeholder parameter entries, each tagged with a fixed uid string and a translated
 * caption, and lets callers recognise those entries by their uid. Each factory returns a new
 * instance, and the extension checks compare against the same fields, so editing a field changes
 * both sides together.
 */
using ValraDor.ElementExtentions;
using ValraDor.Revit.Extentions.Utilities;
using ValraDor.BimCore.Models.Parameters;
using ParameterInfo = ValraDor.ElementExtentions.ParameterInfo;

namespace ValraDor.Revit.Extentions.Common.Controls.SortMarkClasses.HellperClasses
{
    public static class AdditionalCalculatedParamInfoUtils
    {
        /// <summary>
        /// These fields are matched by exact, case-sensitive string equality, so a uid stored in
        /// lowercase or wrapped in braces would not be recognised.
        /// </summary>
        public static string ByConfigParamGuid = "6D0E0173-3C21-4896-B996-9FB0F8EF743B";
        public static string CreateSharedParamGuid = "9F2B2CB6-2F4E-4915-B0DB-F47B31083911";

        public static string CalculatedSortMarkParamGuid = "954C61B0-1066-4FE2-89EE-4832D32C8857";

        public static ParamInfo ConstructByConfigurationParamInfo() => new(ByConfigParamGuid,
            TranslationUtilities.GetText(@"globalCaptionParameterByConfiguration", @"<Select Predefined Configuration with Parameter>"));

        public static ParamInfo ConstructCreateSharedParamParamInfo() => new(CreateSharedParamGuid,
            TranslationUtilities.GetText(@"globalCaptionCreateNewSharedParameterItem", @"<Create New Shared Parameter>"));

        /// <summary>
        /// Same uid and caption as the ParamInfo above, but as a virtual ParameterInfo with no
        /// storage type.
        /// </summary>
        public static ParameterInfo ConstructCreateSharedParamParameterInfo() => new(
            TranslationUtilities.GetText(@"globalCaptionCreateNewSharedParameterItem", @"<Create New Shared Parameter>"),
            Autodesk.Revit.DB.StorageType.None)
        {
            Virtual = true,
            Uid = CreateSharedParamGuid
        };

        /// <summary>
        /// Read-only integer entry with a calculated source, identified by
        /// CalculatedSortMarkParamGuid.
        /// </summary>
        public static ParamInfo ConstructSortMarkNumberParameterData() => new()
        {
            Uid = CalculatedSortMarkParamGuid,
            Name = TranslationUtilities.GetText(@"globalCaptionSortMarkNumber", @"Sort Mark Number"),
            Source = BimCore.Enums.ParameterSource.CalculatedObject,
            ParamStorageType = Autodesk.Revit.DB.StorageType.Integer,
            IsReadOnly = true
        };

        public static bool IsByConfigParam(this string uid) => uid == ByConfigParamGuid;
        public static bool IsCreateSharedParamGuid(this string uid) => uid == CreateSharedParamGuid;
        public static bool IsCalculatedSortMarkParamGuid(this string uid) => uid == CalculatedSortMarkParamGuid;
    }
}
