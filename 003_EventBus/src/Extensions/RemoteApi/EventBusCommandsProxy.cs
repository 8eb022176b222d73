/*
 * Sends a command request over the bus and awaits its reply. Execute finds the one binding whose
 * event name matches the request, wraps the payload and the commands factory under a fresh id, and
 * subscribes to the binding's reply event. It then registers a wait task for that id in the shared
 * storage and only afterwards publishes, so a reply cannot arrive before the caller is waiting for
 * it. The storage completes the task and disposes the reply subscription when a reply with that id
 * comes back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using EventBus.Extensions.Commands;

namespace EventBus.Extensions.RemoteApi
{
    public class EventBusCommandsProxy<TResponse, TParam> : IEventBusProxy<TResponse, TParam>
        where TResponse : class
        where TParam : class
    {
        private readonly IEventBusService _busService;
        private readonly IEnumerable<IEventBusCommandsBinder> _bindings;
        private readonly IEventBusCommandsFactory _factory;
        private readonly EventBusProxyStorage _storage;


        public EventBusCommandsProxy(IEventBusService busService, IEnumerable<IEventBusCommandsBinder> bindings,
                                     IEventBusCommandsFactory factory, EventBusProxyStorage storage)
        {
            _busService = busService;
            _bindings = bindings;
            _factory = factory;
            _storage = storage;
        }

        private void OnResponse(GuidableObject<object> response)
        {
            _storage.SetCommandResult(response);
        }

        public virtual async Task<TResponse> Execute(string topic, string requestEvent, TParam payload)
        {
            // Bindings match by event name only; the topic argument is not compared with each
            // binding's Topic.
            var bindings = _bindings.SelectMany(p => p.Bindings).Where(p => p.EventName == requestEvent).ToArray();  
            
            if (bindings.Count() > 1)
            {
                throw new BindingException(string.Format("There are two bindings for {0}:{1}", topic, requestEvent));
            }
            
            if (bindings.Any())
            {
                GuidableObject<PayloadWithFactory> wrapper = new GuidableObject<PayloadWithFactory>(
                    new PayloadWithFactory(payload, _factory));
                
                IDisposable token = _busService.Subscribe<GuidableObject<object>>(topic, bindings[0].ResponseEvent, OnResponse);

                Task<object> task = _storage.CreateCommandProxyWaitTask(wrapper.Id, token);
                
                _busService.Publish(topic, requestEvent, wrapper);
                
                // The reply payload is cast to TResponse, so a reply of another type throws
                // InvalidCastException here, while a null payload gives null.
                return (TResponse)await task;
            }
            else
            {
                throw new BindingException(string.Format("Missing bindings for {0}:{1}", topic, requestEvent));
            }
        }
    }
}
