/*
 * Routes every publish and subscribe call to a per-topic EventBus, creating each bus the first
 * time its topic is used and keeping the buses in a dictionary guarded by one lock. On top of
 * plain events it layers a request/response protocol. PublishRequest creates a Request that
 * listens on four per-request notification names, checks that exactly one subscriber exists, and
 * publishes a dictionary carrying those names and the serialized arguments. SubscribeRequest wraps
 * the handler in a RequestListener that answers on those names. SubscribeDeserializableData turns
 * dictionary payloads into DTOs for both the handler and the filter.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using EventBus.Events;
using EventBus.Events.Data;
using EventBus.Extensions;
using EventBus.Logs;
using EventBus.Request.Exceptions;
using EventBus.Request.Publish;
using EventBus.Request.Subscribe;
using EventBus.Serializable;
using EventBus.Subscriptions;
using XLog;

namespace EventBus
{
    public class EventBusService : IEventBusService
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("EventBusService");
        
        private readonly IEventBusConfiguration _configuration;
        private readonly ISubscriptionTokensFactory _tokensFactory;
        
        private readonly object _lockObject = new object();
        /// <summary>
        /// One events factory and one tokens factory are shared by every topic's bus.
        /// </summary>
        private readonly IBusEventsFactory _eventsFactory = new BusEventsFactory();
        private readonly Dictionary<string, EventBus> _registeredEventBuses = new Dictionary<string, EventBus>();

        public EventBusService(IEventBusConfiguration configuration)
        {
            _tokensFactory = new SubscriptionTokensFactory(configuration);
            _configuration = configuration;
        }

        public void Publish<TData>(
            string topic, 
            string eventName, 
            TData data)
        {
            GetEventBusForTopic(topic).Publish(eventName, data);
        }

        public void SerializeAndPublish(
            string topic, 
            string eventName, 
            IFastSerializable data)
        {
            // A null data object publishes a null payload rather than skipping the event.
            Publish(topic, eventName, data?.Serialize());
        }

        public IRequest<TResponse> PublishRequest<TResponse>(
            string topic, 
            string eventName, 
            IFastSerializable args = null, 
            CancellationToken cancellationToken = default)
            where TResponse : IFastDeserializable, new()
        {
            // A fresh Guid makes the four notification names unique per request; for example,
            // event "Load" gives "Load_<guid>_success", so concurrent requests on the same event
            // do not share reply names.
            var guid = Guid.NewGuid();
            
            var successNotification = $"{eventName}_{guid}_success";
            var exceptionNotification = $"{eventName}_{guid}_exception";
            var disposeRequesterNotification = $"{eventName}_{guid}_requester_dispose";
            var disposeResponderNotification = $"{eventName}_{guid}_responder_dispose";

            // The Request subscribes to its notifications in its constructor, before the request
            // is published below, so a responder that replies synchronously during Publish is
            // already heard.
            var request = new Request<TResponse>(
                this,                                
                new TaskCompletionSource<TResponse>(),                                
                topic,
                successNotification,                                
                exceptionNotification,
                disposeRequesterNotification,                                
                disposeResponderNotification,
                cancellationToken);

            var eventBus = GetEventBusForTopic(topic);
            var subscribersCount = eventBus.GetSubscriptionCount(eventName);
            // On zero or several subscribers the request is completed with a default result and
            // its subscriptions are removed before the exception is thrown, so no listeners for
            // the unused names are left behind.
            if(subscribersCount == 0)
            {
                request.OnCancelledByResponder();
                throw new EventBusNoSubscribersException();
            }
            if(subscribersCount > 1)
            {
                request.OnCancelledByResponder();
                throw new EventBusMultipleSubscribersException(subscribersCount);
            }
            
            var serializedArgs = args?.Serialize();
                
            // RequestListener reads these exact keys, so renaming one here breaks the responder
            // side.
            var parameters = new Dictionary<string, object>()
            {
                {"successNotification", successNotification},
                {"exceptionNotification", exceptionNotification},
                {"disposeRequesterNotification", disposeRequesterNotification},
                {"disposeResponderNotification", disposeResponderNotification},
                {"args", serializedArgs}
            };
            
            eventBus.Publish(eventName, parameters);
            
            return request;
        }

        /// <summary>
        /// The payload types that the topic's event is subscribed with (a request listener's, a command binder's, a
        /// simple event's, a typed event's), in the order they subscribed.
        /// </summary>
        public Type[] GetSubscriptionTypes(string topic, string eventName)
        {
            return GetEventBusForTopic(topic).GetSubscriptionTypes(eventName);
        }

        public IDisposable Subscribe<TData>(string topic, string eventName, Action<TData> handler, Predicate<TData> filter = null)
        {
            
            return GetEventBusForTopic(topic).Subscribe(eventName, handler, filter);
        }

        public IDisposable SubscribeDeserializableData<TData>(string topic, string eventName, Action<TData> handler,
            Predicate<TData> filter = null) where TData : IFastDeserializable, new()
        {
            // The bus subscription is on IDictionary<string, object>; GetDto turns each payload
            // into a new TData, and a null payload reaches the handler as default(TData).
            return Subscribe<IDictionary<string, object>>(
                topic, 
                eventName,
                data =>
                {
                    handler(GetDto<TData>(data));
                },
                GetPredicate(filter));
        }

        public IDisposable SubscribeRequest<TArg, TResponse>(
            string topic, 
            string eventName,
            Func<TArg, CancellationTokenSource, Task<TResponse>> handler) 
            where TArg : IFastDeserializable, new()
            where TResponse : IFastSerializable
        {
            // The listener subscribes itself in its constructor and is returned as the disposable
            // that ends listening.
            return new RequestListener<TArg, TResponse>(this, topic, eventName, handler);
        }

        public void Dispose()
        {
            // Each bus's Dispose may log or throw over leftover subscriptions; a throw leaves the
            // loop before Clear, so the later buses stay registered.
            lock (_lockObject)
            {
                foreach (var keyValuePair in _registeredEventBuses)
                    keyValuePair.Value.Dispose();
                
                _registeredEventBuses.Clear();
            }
        }
        
        /// <summary>
        /// A null filter stays null, so the token treats the event as unfiltered instead of
        /// deserializing it just to test it.
        /// </summary>
        private Predicate<IDictionary<string, object>> GetPredicate<TData>(Predicate<TData> filter) where TData : IFastDeserializable, new()
        {
            return filter != null
                ? new Predicate<IDictionary<string, object>>(data => filter(GetDto<TData>(data)))
                : null;
        }

        private TData GetDto<TData>(IDictionary<string, object> data) where TData : IFastDeserializable, new()
        {
            if (data == null)
                return default(TData);
            
            var dto = new TData();
            dto.Deserialize(data);
            return dto;
        }

        private EventBus GetEventBusForTopic(string topic)
        {
            // Creation and lookup share one lock, so two threads using a new topic get the same
            // bus.
            lock (_lockObject)
            {
                CreateTopicIfNeeded(topic);
                return _registeredEventBuses[topic];
            }
        }

        private void CreateTopicIfNeeded(string topic)
        {
            if(!_registeredEventBuses.ContainsKey(topic))
            {
                // The topic's log level is read once here, so a later LogsConfiguration change
                // does not affect a bus that already exists.
                var logger = new EventBusLogger(_configuration.LogsConfiguration, topic, LogManager.Default.GetLogger("EventBus"));
                _registeredEventBuses[topic] = new EventBus(_tokensFactory, _eventsFactory, logger, _configuration);
                Log.Info($"Topic {topic} registered in EventBus!");
            }
        }
    }
}
