// Stand-in for Microsoft.Practices.Prism.Events (Prism's event aggregator), which no registry
// serves here: one event object per type, subscribers called on publish, in the order they came;
// a UI-thread subscriber is posted to the synchronization context it subscribed on, where it had one.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace Microsoft.Practices.Prism.Events
{
    /// <summary>
    /// Prism's ThreadOption also has BackgroundThread, which this stub lacks.
    /// </summary>
    public enum ThreadOption
    {
        PublisherThread,
        UIThread
    }

    public interface IEventAggregator
    {
        TEventType GetEvent<TEventType>() where TEventType : new();
    }

    public class EventAggregator : IEventAggregator
    {
        private readonly Dictionary<Type, object> _events = new Dictionary<Type, object>();

        public TEventType GetEvent<TEventType>() where TEventType : new()
        {
            lock (_events)
            {
                if (!_events.TryGetValue(typeof(TEventType), out var found))
                    _events[typeof(TEventType)] = found = new TEventType();
                return (TEventType)found;
            }
        }
    }

    public class CompositePresentationEvent<TPayload>
    {
        private readonly List<Subscription> _subscriptions = new List<Subscription>();

        public void Subscribe(Action<TPayload> action) => Subscribe(action, ThreadOption.PublisherThread);

        public void Subscribe(Action<TPayload> action, ThreadOption threadOption) =>
            Subscribe(action, threadOption, false);

        /// <summary>
        /// keepSubscriberReferenceAlive is ignored here, and every subscriber is held by a strong
        /// reference. Prism holds the subscriber weakly when the flag is false.
        /// </summary>
        public void Subscribe(Action<TPayload> action, ThreadOption threadOption, bool keepSubscriberReferenceAlive) =>
            Subscribe(action, threadOption, keepSubscriberReferenceAlive, null);

        public void Subscribe(Action<TPayload> action, ThreadOption threadOption,
            bool keepSubscriberReferenceAlive, Predicate<TPayload> filter)
        {
            lock (_subscriptions)
                _subscriptions.Add(new Subscription
                {
                    Action = action,
                    ThreadOption = threadOption,
                    Filter = filter,
                    Context = SynchronizationContext.Current
                });
        }

        public void Publish(TPayload payload)
        {
            List<Subscription> subscriptions;
            lock (_subscriptions)
                subscriptions = _subscriptions.ToList();
            foreach (var subscription in subscriptions.Where(it => it.Filter == null || it.Filter(payload)))
            {
                var action = subscription.Action;
                if (subscription.ThreadOption == ThreadOption.UIThread && subscription.Context != null)
                    subscription.Context.Post(_ => action(payload), null);
                else
                    action(payload);
            }
        }

        private class Subscription
        {
            public Action<TPayload> Action;
            public ThreadOption ThreadOption;
            public Predicate<TPayload> Filter;
            public SynchronizationContext Context;
        }
    }
}
