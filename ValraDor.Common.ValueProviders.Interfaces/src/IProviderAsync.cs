/*
 * Asynchronous counterpart of IProvider<T>, where Provide returns a Task that yields the value.
 */
using System.Threading.Tasks;

namespace ValraDor.Common.ValueProviders.Interfaces;
public interface IProviderAsync<T>
{
    Task<T> Provide();
}
