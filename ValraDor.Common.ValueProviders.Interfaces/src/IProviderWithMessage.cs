/*
 * Extends IProvider<T> with a readable and writable Message string alongside the value.
 */
namespace ValraDor.Common.ValueProviders.Interfaces;
public interface IProviderWithMessage<T> : IProvider<T>
{
    string Message { get; set; }
}
