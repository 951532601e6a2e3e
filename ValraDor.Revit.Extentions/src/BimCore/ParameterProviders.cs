/*
 * Wraps a built-in parameter id, fixed at construction, as a provider of an element's parameter
 * for other value providers.
 */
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

        /// <summary>
        /// A null element yields null instead of throwing.
        /// </summary>
        public Parameter Provide(Element item) => item?.get_Parameter(_parameterId);
    }
}
