using Autodesk.Revit.DB;
using ValraDor.Common.ValueProviders.Interfaces;

namespace ValraDor.CncUtils.Model.FileNamimg.Providers;

/// <summary>
/// File-naming token that reads a parameter value of the element; Guid identifies the token in saved
/// naming settings.
/// </summary>
public class NameByParameterValueProvider : INameProvider<Element>
{
    public string Name { get; set; }
    public string Guid { get; set; }
    public IValueProvider<Element, string> ValueProvider { get; set; }

    public virtual string Provide(Element item) => ValueProvider.Provide(item) ?? "";
}
