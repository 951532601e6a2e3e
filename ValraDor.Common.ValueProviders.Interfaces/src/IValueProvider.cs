/*
 * Derives a TValue from one, two or three input items; the three interfaces differ only in how
 * many inputs Provide takes.
 */
namespace ValraDor.Common.ValueProviders.Interfaces;
public interface IValueProvider<T, TValue>
{
    TValue Provide(T item);
}

public interface IValueProvider<T, Y, TValue>
{
    TValue Provide(T tItem, Y yItem);
}

public interface IValueProvider<T, Y, X, TValue>
{
    TValue Provide(T tItem, Y yItem, X xItem);
}
