/*
 * Entry point on the responder side: it subscribes to a request event. For each published request
 * dictionary it builds a Response that runs the handler and answers on the notification names the
 * requester put in that dictionary. In-flight responses are kept in _subscriptions next to the
 * event subscription, so disposing the listener stops listening and disposes every unfinished
 * response.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using EventBus.Events.Data;

namespace EventBus.Request.Subscribe
{
    public class RequestListener<TArg, TResponse> : IDisposable
        where TArg : IFastDeserializable, new()
        where TResponse : IFastSerializable
    {
        private readonly IEventBusService _eventBusService;
        private readonly List<IDisposable> _subscriptions;
        private readonly string _topic;

        private bool _isDisposed;
        private readonly Func<TArg, CancellationTokenSource, Task<TResponse>> _onRequest;

        public RequestListener(
            IEventBusService eventBusService, 
            string topic, 
            string notification,
            Func<TArg, CancellationTokenSource, Task<TResponse>> onRequest)
        {
            _subscriptions = new List<IDisposable>();
            _eventBusService = eventBusService;
            _topic = topic;
            _onRequest = onRequest;

            _subscriptions.Add(_eventBusService.Subscribe<Dictionary<string, object>>(_topic, notification, Requested));
        }

        private void Requested(Dictionary<string, object> dictionary)
        {
            var successNotification = dictionary["successNotification"].ToString();
            var exceptionNotification = dictionary["exceptionNotification"].ToString();
            var disposeResponderNotification = dictionary["disposeResponderNotification"].ToString();
            var disposeRequesterNotification = dictionary["disposeRequesterNotification"].ToString();
            
            var args = new TArg();
            // A null args entry, sent when the requester passed no arguments, gives the handler
            // default(TArg) instead of an empty instance.
            var dictionaryArgs = (IDictionary<string, object>)dictionary["args"];
            if (dictionaryArgs == null)
                args = default(TArg);
            else
            {
                args.Deserialize(dictionaryArgs);
            }

            var response = new Response<TArg, TResponse>(
                _eventBusService,
                _topic,
                successNotification,
                exceptionNotification,
                disposeResponderNotification,
                disposeRequesterNotification,
                args,
                _onRequest);
            _subscriptions.Add(response);
            
            // The handler detaches itself first, so it runs once per response. While the listener
            // is disposing, its loop is still enumerating _subscriptions, so removal is skipped
            // then and Clear empties the list afterwards.
            Action onFinishHandler = null;
            onFinishHandler = () =>
            {
                response.OnFinish -= onFinishHandler;
                
                if(!_isDisposed)
                    _subscriptions.Remove(response);
            };
            response.OnFinish += onFinishHandler;
            // Execute is called after OnFinish is wired, so a response that finishes synchronously
            // is still removed.
            response.Execute();
        }

        public void Dispose()
        {
            if (_isDisposed)
                return;
            
            _isDisposed = true;
            
            foreach (var subscribe in _subscriptions)
            {
                subscribe.Dispose();
            }
            _subscriptions.Clear();
        }
    }
}
