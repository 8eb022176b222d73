/*
 * One subscription: a name, payload type TData, a handler and an optional filter, tied to the bus
 * that removes it on Dispose.
 */
using System;
using EventBus.Events;
using XLog;

namespace EventBus.Subscriptions
{
    internal class SubscriptionToken<TData> : ISubscriptionToken
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(SubscriptionToken<TData>));
        
        private readonly IEventBusUnsubscriber _unsubscriber;
        private readonly IEventBusConfiguration _eventBusConfiguration;
        private readonly Action<TData> _handler;
        private readonly Predicate<TData> _filter;

        public string Name { get; }
        public Type Type => typeof(TData);

        public SubscriptionToken(IEventBusUnsubscriber unsubscriber, IEventBusConfiguration eventBusConfiguration,
            string name, Action<TData> handler, Predicate<TData> filter)
        {
            Name = name;
            _unsubscriber = unsubscriber;
            _eventBusConfiguration = eventBusConfiguration;
            _handler = handler;
            _filter = filter;
        }

        public void Handle(IBusEvent busEvent)
        {
            // The bus hands over only events whose type matched this token's TData, and the cast
            // relies on that. The filter runs outside the try, so an exception from it is neither
            // logged here nor governed by RethrowHandlersExceptions.
            var data = (TData)busEvent.Data;
            if (_filter == null || _filter(data))
            {
                try
                {
                    _handler(data);
                }
                catch (Exception e)
                {
                    Log.Error($"Exception appeared during subscription handling for event - {busEvent.Name}, type - {Type.Name}, " +
                              $"target - {_handler.Target} in handler {_handler.GetType()}. ", e);
                    // Rethrowing leaves ProcessAll's loop, so tokens after this one in the
                    // snapshot do not receive the event.
                    if(_eventBusConfiguration.RethrowHandlersExceptions)
                        throw;
                }
            }
            else
            {
                Log.Trace($"{busEvent.Name} filtered!");
            }
        }

        /// <summary>
        /// A second call is a no-op for the bus's list, since List.Remove just returns false.
        /// </summary>
        public void Dispose()
        {
            _unsubscriber.Unsubscribe(this);
        }
    }
}
