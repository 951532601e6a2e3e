/*
 * Creates a new file name provider for Revit elements by pairing the given element name provider
 * with the fixed ".CDT" string.
 */
using ValraDor.CncUtils.Model.FileNamimg.Providers;
using Autodesk.Revit.DB;

namespace ValraDor.CncWood.Service.CncDataFormat
{
    public class FileNameProviderCdt4
    {
        public static IFileNameProvider Create(INameProvider<Element> nameProvider)
        {
            return new FileNameProviderByNameProvider(".CDT", nameProvider);
        }
    }
}
