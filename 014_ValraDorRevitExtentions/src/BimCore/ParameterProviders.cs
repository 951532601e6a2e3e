using Autodesk.Revit.DB;
using ValraDor.Common.ValueProviders.Interfaces;

namespace ValraDor.BimCore.Services.Parameters
{
    /// <summary>Gets an element's parameter by its built-in id.</summary>
    public class ParameterByBuiltInProvider : IValueProvider<Element, Parameter>
    {
        private readonly BuiltInParameter _parameterId;

        public ParameterByBuiltInProvider(BuiltInParameter parameterId)
        {
            _parameterId = parameterId;
        }

        public Parameter Provide(Element item) => item?.get_Parameter(_parameterId);
    }
}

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
            return parameter.StorageType == StorageType.String ? parameter.AsString() : parameter.AsValueString();
        }
    }
}
