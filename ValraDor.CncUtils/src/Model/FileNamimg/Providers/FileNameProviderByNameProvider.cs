using Autodesk.Revit.DB;

namespace ValraDor.CncUtils.Model.FileNamimg.Providers;

/// <summary>Gives the export file name of an element.</summary>
public interface IFileNameProvider
{
    string Provide(Element item);
}

/// <summary>File name = the element's name from the name provider, plus the extension.</summary>
public class FileNameProviderByNameProvider : IFileNameProvider
{
    private readonly string _extension;
    private readonly INameProvider<Element> _nameProvider;

    public FileNameProviderByNameProvider(string extension, INameProvider<Element> nameProvider)
    {
        _extension = extension;
        _nameProvider = nameProvider;
    }

    public string Provide(Element item) => _nameProvider.Provide(item) + _extension;
}
