/*
 * Supplies the project number as a name part, read from the built-in PROJECT_NUMBER parameter of
 * the project information of the element's document.
 */
using System;

namespace ValraDor.CncUtils.Model.FileNamimg.Providers;

public class ProjectNumberProvider : NameByParameterValueProvider
{
    public ProjectNumberProvider()
    {
        Name = "Project Number";
        Guid = "0DD12E00-8F67-465E-84F4-B04B283E48B7";
        ValueProvider = new BimCore.Services.Parameters.ParameterValues.String.StringByParamValueProvider(
            new BimCore.Services.Parameters.ParameterByBuiltInProvider(Autodesk.Revit.DB.BuiltInParameter.PROJECT_NUMBER)
            );
    }
    /// <summary>
    /// The project information comes from the element's document, and a null provider result
    /// becomes an empty string.
    /// </summary>
    public override string Provide(Autodesk.Revit.DB.Element item) =>
        ValueProvider.Provide(item?.Document?.ProjectInformation)?.ToString() ?? "";
}
