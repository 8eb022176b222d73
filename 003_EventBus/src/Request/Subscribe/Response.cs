/*
 * Runs one request's handler and reports the outcome to the requester. Success publishes the
 * serialized result, and a thrown exception publishes its text on the exception notification. If
 * the handler cancels the token source it receives, the responder-dispose notification is
 * published. A requester cancelling reaches this response through the requester-dispose
 * notification and disposes it, which cancels the handler's token source. Each outcome
 * unsubscribes and raises OnFinish, which RequestListener uses to stop tracking the response.
 * _isDisposed keeps a cancelled or disposed response from publishing a result or exception.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using EventBus.Events.Data;
using EventBus.Extensions;
using XLog;

namespace EventBus.Request.Subscribe
{
    public class Response<TArg, TResponse> : IDisposable
        where TResponse : IFastSerializable
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(Response<TArg, TResponse>));

        private readonly IEventBusService _eventBusService;
        private readonly List<IDisposable> _subscriptions = new List<IDisposable>();
        private readonly string _topic;
        private readonly Func<TArg, CancellationTokenSource, Task<TResponse>> _handler;
        private readonly string _successNotification;
        private readonly string _exceptionNotification;
        private readonly string _disposeResponderNotification;
        private readonly TArg _args;
        private readonly CancellationTokenSource _handlerCancellationTokenSource;
        
        private bool _isDisposed;

        public event Action OnFinish = () => { };

        public Response(
            IEventBusService eventBusService, 
            string topic,
            string successNotification,
            string exceptionNotification,
            string disposeResponderNotification,
            string disposeRequesterNotification,
            TArg args,
            Func<TArg, CancellationTokenSource, Task<TResponse>> handler)
        {
            _eventBusService = eventBusService;
            _topic = topic;
            _handler = handler;
            _args = args;
            _successNotification = successNotification;
            _exceptionNotification = exceptionNotification;
            _disposeResponderNotification = disposeResponderNotification;
            _handlerCancellationTokenSource = new CancellationTokenSource();
            
            Subscribe(disposeRequesterNotification);
        }

        public async void Execute()
        {
            if(_isDisposed)
                return;

            try
            {
                // The handler gets the source itself, so it can cancel the request; this
                // registration turns that cancellation into the responder-dispose notification and
                // is disposed once the handler's task ends normally.
                var handlerCancellationTokenRegistration = _handlerCancellationTokenSource.Token.Register(OnCanceledByHandler);
                var result = await _handler(_args, _handlerCancellationTokenSource);
                handlerCancellationTokenRegistration.Dispose();

                PublishResult(result);
            }
            catch (Exception e)
            {
                Log.Error($"Failed during _handler calculation", e);
                // After disposal or cancellation the exception is only logged, not published.
                if(!_isDisposed)
                    _eventBusService.Publish(_topic, _exceptionNotification, e.ToString());
                Dispose();
            }
        }

        public void Dispose()
        {
            if(_isDisposed)
                return;
            
            // Cancel runs the registered OnCanceledByHandler synchronously while _isDisposed is
            // still false, so disposing during Execute also publishes the responder-dispose
            // notification before this method marks itself disposed.
            _handlerCancellationTokenSource.Cancel();
            
            _isDisposed = true;
            Unsubscribe();
            OnFinish();
        }

        private void OnCanceledByHandler()
        {
            if(_isDisposed)
                return;

            _isDisposed = true;
            _handlerCancellationTokenSource.Cancel();
            _eventBusService.PublishSimple(_topic, _disposeResponderNotification);
            Unsubscribe();
            OnFinish();
        }

        private void PublishResult(TResponse response)
        {
            if(_isDisposed)
                return;
            
            // The success publish reaches the requester's SetResult, which ends the request;
            // Unsubscribe then drops the requester-dispose listener, so this response ignores that
            // notification afterwards.
            _eventBusService.SerializeAndPublish(_topic, _successNotification, response);
            Unsubscribe();
            OnFinish();
        }

        private void Subscribe(string disposeRequesterNotification)
        {
            _subscriptions.Add(_eventBusService.SubscribeSimple(_topic, disposeRequesterNotification, Dispose));
        }

        private void Unsubscribe()
        {
            foreach (var subscription in _subscriptions)
                subscription.Dispose();
            
            _subscriptions.Clear();
        }
    }
}
