/*
 * Requester side of one request: it listens on the per-request success, exception and
 * responder-dispose notifications and turns whichever arrives first into the completion of a
 * TaskCompletionSource. Success completes with the deserialized response, and an exception
 * notification faults the task with EventBusResponseException. Cancellation by either side
 * completes it with default(TResponse). Each final path disposes the outer cancellation
 * registration and removes all three subscriptions. _isDisposed and IsCompleted, checked under
 * _stateLock, keep the task from being completed twice.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using EventBus.Events.Data;
using EventBus.Extensions;
using EventBus.Request.Exceptions;

namespace EventBus.Request.Publish
{
    public class Request<TResponse> : IRequest<TResponse> where TResponse : IFastDeserializable, new()
    {
        private readonly IEventBusService _eventBusService;
        private readonly TaskCompletionSource<TResponse> _taskCompletionSource;
        private readonly string _successNotification;
        private readonly string _exceptionNotification;
        private readonly string _disposeRequesterNotification;
        private readonly string _disposeResponderNotification;
        private readonly string _topic;
        private readonly List<IDisposable> _subscribes = new List<IDisposable>();
        private CancellationTokenRegistration _outerCancellationTokenRegistration;
        private readonly object _stateLock = new object();
        private bool _isDisposed;

        public Request(
            IEventBusService eventBusService, 
            TaskCompletionSource<TResponse> taskCompletionSource,
            string topic,
            string successNotification, 
            string exceptionNotification,
            string disposeRequesterNotification,
            string disposeResponderNotification,
            CancellationToken cancellationToken)
        {
            _topic = topic;
            _eventBusService = eventBusService;
            _taskCompletionSource = taskCompletionSource;
            _successNotification = successNotification;
            _exceptionNotification = exceptionNotification;
            _disposeRequesterNotification = disposeRequesterNotification;
            _disposeResponderNotification = disposeResponderNotification;
            Subscribe();
            
            // If the token is already cancelled, Register calls Dispose immediately, after
            // Subscribe has run. The responder is notified and the subscriptions are removed.
            _outerCancellationTokenRegistration = cancellationToken.Register(Dispose);
        }

        public bool IsCompleted { get; private set; }

        /// <summary>
        /// True after any path other than a successful result, including an exception from the
        /// responder.
        /// </summary>
        public bool IsCanceled => _isDisposed;

        public Task<TResponse> Task => _taskCompletionSource.Task;

        /// <summary>
        /// Requester cancellation: completes the task with a default result, tells the responder to
        /// stop through the requester-dispose notification, then unsubscribes; it does nothing once
        /// a result or exception has been applied.
        /// </summary>
        public void Dispose()
        {
            lock (_stateLock)
            {
                if (_isDisposed || IsCompleted)
                    return;

                _isDisposed = true;
            }
            
            _outerCancellationTokenRegistration.Dispose();
            
            _taskCompletionSource.SetResult(default(TResponse));
            _eventBusService.PublishSimple(_topic, _disposeRequesterNotification);
            Unsubscribe();
        }

        /// <summary>
        /// Runs when the responder publishes its dispose notification, and when EventBusService
        /// rejects a request for having zero or several subscribers.
        /// </summary>
        internal void OnCancelledByResponder()
        {
            if(_isDisposed)
                return;

            _outerCancellationTokenRegistration.Dispose();
            
            _isDisposed = true;
            _taskCompletionSource.SetResult(default(TResponse));
            Unsubscribe();
        }

        /// <summary>
        /// Unsubscribe runs before the task completes, so code continuing from the task finds the
        /// notifications already detached.
        /// </summary>
        private void SetResult(TResponse result)
        {
            lock (_stateLock)
            {
                if (_isDisposed)
                    return;

                IsCompleted = true;
            }
            _outerCancellationTokenRegistration.Dispose();
            Unsubscribe();
            
            _taskCompletionSource.SetResult(result);
        }

        private void Subscribe()
        {
            // Responder-dispose maps to cancellation, success to a TResponse built from the
            // payload dictionary, and exception to the responder's exception text.
            _subscribes.Add(_eventBusService.SubscribeSimple(_topic, _disposeResponderNotification, OnCancelledByResponder));
            
            _subscribes.Add(_eventBusService
                .SubscribeDeserializableData<TResponse>(_topic, _successNotification, SetResult));

            _subscribes.Add(_eventBusService.Subscribe<string>(_topic, _exceptionNotification, SetException));
        }

        private void SetException(string exceptionText)
        {
            lock (_stateLock)
            {
                if (_isDisposed || IsCompleted)
                    return;

                _isDisposed = true;
            }
            _outerCancellationTokenRegistration.Dispose();
            
            Unsubscribe();
            _taskCompletionSource.SetException(new EventBusResponseException(exceptionText));
        }

        /// <summary>
        /// Disposing a subscription removes its token from the topic's bus, and clearing the list
        /// makes a second call a no-op.
        /// </summary>
        private void Unsubscribe()
        {
            foreach (var subscribe in _subscribes)
                subscribe.Dispose();
            
            _subscribes.Clear();
        }
    }
}
