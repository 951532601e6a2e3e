/*
 * Turns an element into text by asking a wrapped parameter provider for the parameter, then
 * reading it raw or formatted by storage type.
 */
using Autodesk.Revit.DB;
using ValraDor.Common.ValueProviders.Interfaces;

namespace ValraDor.BimCore.Services.Parameters.ParameterValues.String
{
    /// <summary>Reads the parameter that the given provider finds as text; null when there is none.</summary>
    public class StringByParamValueProvider : IValueProvider<Element, string>
    {
        private readonly IValueProvider<Element, Parameter> _parameterProvider;

        public StringByParamValueProvider(IValueProvider<Element, Parameter> parameterProvider)
        {
            _parameterProvider = parameterProvider;
        }

        public string Provide(Element item)
        {
            var parameter = _parameterProvider.Provide(item);
            if (parameter == null)
            {
                return null;
            }
            // Text parameters give their stored string; other storage types give the value as
            // Revit displays it, so numbers come formatted.
            return parameter.StorageType == StorageType.String ? parameter.AsString() : parameter.AsValueString();
        }
    }
}
