/*
 * Builds an IFileNameProvider by handing the given Revit element name provider and the ".btl"
 * extension to FileNameProviderByNameProvider, creating a new instance per call.
 */
using ValraDor.CncUtils.Model.FileNamimg.Providers;
using Autodesk.Revit.DB;

namespace ValraDor.CncWood.Service.CncDataFormat;

public class FileNameProviderBtl
{
    public static IFileNameProvider Create(INameProvider<Element> nameProvider)
        =>
        new FileNameProviderByNameProvider(".btl", nameProvider);
}
