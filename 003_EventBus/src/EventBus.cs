/*
 * Holds one topic's subscriptions in a single list and dispatches events to them. Subscribe and
 * Unsubscribe change the list under one lock. Publish wraps the payload through the events factory
 * and takes a snapshot of the matching tokens under that lock. It then runs their handlers outside
 * the lock, so a handler may subscribe or unsubscribe without disturbing the dispatch in progress.
 * Tokens call back into Unsubscribe through IEventBusUnsubscriber when disposed. Dispose reports
 * any subscriptions still present and then, depending on configuration, either throws or clears
 * them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EventBus.Events;
using EventBus.Extensions;
using EventBus.Logs;
using EventBus.Subscriptions;

namespace EventBus
{
    internal class EventBus : IEventBusUnsubscriber
    {
        private readonly ISubscriptionTokensFactory _tokensFactory;
        private readonly IBusEventsFactory _eventsFactory;
        private readonly EventBusLogger _eventBusLogger;
        private readonly IEventBusConfiguration _eventBusConfiguration;
        private readonly object _lockObject = new object();
        private readonly List<ISubscriptionToken> _subscriptions = new List<ISubscriptionToken>();

        public EventBus(ISubscriptionTokensFactory tokensFactory, IBusEventsFactory eventsFactory,
            EventBusLogger eventBusLogger, IEventBusConfiguration eventBusConfiguration)
        {
            _tokensFactory = tokensFactory;
            _eventsFactory = eventsFactory;
            _eventBusLogger = eventBusLogger;
            _eventBusConfiguration = eventBusConfiguration;
        }

        public void Publish<TData>(string eventName, TData data)
        {
            _eventBusLogger.Info($"Publishing event '{eventName}'");
            
            var busEvent = _eventsFactory.Create(eventName, data);
            PublishInternal(busEvent);
        }

        /// <summary>
        /// Counts by name alone, whatever payload type each subscription has; PublishRequest relies
        /// on this count to require exactly one listener.
        /// </summary>
        public int GetSubscriptionCount(string eventName)
        {
            lock (_lockObject)
            {
                int subscriptionsCount = 0;
                
                foreach (var subscription in _subscriptions)
                    if(subscription.Name == eventName)
                        subscriptionsCount++;
                    
                return subscriptionsCount;
            }
        }
        
        /// <summary>
        /// The payload types that the event's subscriptions listen for, in the order they subscribed.
        /// </summary>
        public Type[] GetSubscriptionTypes(string eventName)
        {
            lock (_lockObject)
                return _subscriptions.Where(subscription => subscription.Name == eventName).Select(subscription => subscription.Type).ToArray();
        }

        /// <summary>
        /// Filter builds a fresh array while the lock is held, and ProcessAll runs the handlers
        /// only after the lock is released; iterating _subscriptions directly would throw if a
        /// handler changed the list mid-loop.
        /// </summary>
        private void PublishInternal(IBusEvent busEvent)
        {
            GetApplicableTokens(busEvent).ProcessAll(busEvent);
        }

        private ISubscriptionToken[] GetApplicableTokens(IBusEvent busEvent)
        {
            lock (_lockObject)
                return _subscriptions.Filter(busEvent);
        }

        /// <summary>
        /// Every change to _subscriptions goes through this lock, and the same lock object guards
        /// the reads in the count, type and filter methods.
        /// </summary>
        private void ConcurrentCall(Action method)
        {
            lock (_lockObject)
                method();
        }

        public ISubscriptionToken Subscribe<TData>(
            string eventName, 
            Action<TData> handler, 
            Predicate<TData> filter = null)
        {
            // The token is created outside the lock and returned to the caller, who disposes it to
            // unsubscribe.
            var subscription = _tokensFactory.Create(this, eventName, handler, filter);
            ConcurrentCall(() =>
            {
                SubscribeInternal(subscription);
            });
            return subscription;
        }

        private void SubscribeInternal(ISubscriptionToken subscriptionToken)
        {
            _subscriptions.Add(subscriptionToken);
        }

        public void Unsubscribe(ISubscriptionToken subscriptionToken)
        {
            ConcurrentCall(() =>
            {
                _subscriptions.Remove(subscriptionToken);
            });
        }

        public void Dispose()
        {
            ConcurrentCall(() =>
            {
                if (_subscriptions.Count > 0)
                {
                    // Example: two tokens named 'a' and one named 'b' give "'a' (2), 'b' (1)" in
                    // the message.
                    var groupedSubscriptions = _subscriptions
                        .GroupBy(token => token.Name)
                        .Select(tokens => $"'{tokens.Key}' ({tokens.Count()})");
                    var subscriptionsInfo = string.Join(", ", groupedSubscriptions);
                    _eventBusLogger.Error(
                        $"Trying to dispose Event Bus with {_subscriptions.Count} subscriptions: {subscriptionsInfo}!");
                    
                    // When the configuration says to raise, the throw happens before Clear, so the
                    // subscriptions stay registered; otherwise they are dropped after the error is
                    // logged.
                    if(_eventBusConfiguration.RaiseIfSubscribersOnDispose)
                        throw new InvalidOperationException($"Trying to dispose Event Bus with {_subscriptions.Count} subscriptions: {subscriptionsInfo}!");
                    
                    _subscriptions.Clear();
                }
            });
        }
    }
}
