// Stand-in for Prism.Events (package Prism.Core, not served by the registry): the event base class
// that the add-in derives its event classes from, and the aggregator that it hands around.
namespace Prism.Events
{
    public class PubSubEvent<TPayload>
    {
    }

    public interface IEventAggregator
    {
    }
}
