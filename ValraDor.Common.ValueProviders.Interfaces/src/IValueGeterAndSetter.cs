/*
 * Combines getting and setting a TValue on a T item in one contract.
 */
namespace ValraDor.Common.ValueProviders.Interfaces;
public interface IValueGeterAndSetter<T, TSource, TValue> : IValueProvider<T, TValue>, IValueSetter<T, TValue>
{
    /// <summary>
    /// Settable provider that derives a TSource value from the same T item.
    /// </summary>
    IValueProvider<T, TSource> ParameterProvider { get; set; }
}
