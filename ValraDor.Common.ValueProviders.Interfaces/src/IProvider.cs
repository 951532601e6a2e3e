/*
 * Declares a parameterless contract that produces a value of type T on demand.
 */
namespace ValraDor.Common.ValueProviders.Interfaces;
public interface IProvider<T>
{
    T Provide();
}
