// Stand-in for Prism.Events (package Prism.Core, not served by the registry): an event that publishes
// its payload to its subscribers, and the aggregator that the add-in hands around.
using System;
using System.Collections.Generic;

namespace Prism.Events
{
    public class PubSubEvent<TPayload>
    {
        private readonly List<Action<TPayload>> _subscribers = new();

        public void Subscribe(Action<TPayload> action) => _subscribers.Add(action);

        public void Publish(TPayload payload)
        {
            foreach (var subscriber in _subscribers.ToArray())
            {
                subscriber(payload);
            }
        }
    }

    public interface IEventAggregator
    {
    }
}
