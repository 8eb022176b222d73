using System;
using System.Threading;
using Monosyne.Actions.Interval;
using EventBus;
using EventBus.Events.Data;
using EventBus.Request.Publish;

namespace BRITEVEX.AnimationActions.EventBus
{
    /// <summary>
    /// Publishes a request to the event bus and waits for its response.
    /// </summary>
    /// <typeparam name="TResponse">Response type.</typeparam>
    public class PublishRequestAction<TResponse> : AbstractIntervalAction
        where TResponse : IFastDeserializable, new()
    {
        private readonly IEventBusPublisher _eventBusPublisher;
        private readonly string _topic;
        private readonly string _eventName;
        private readonly IFastSerializable _dto;
        private readonly Action<TResponse> _handler;
        private IRequest<TResponse> _request;
        
        /// <summary>
        /// Initialize a new instance of the <see cref="PublishRequestAction{TResponse}"/> class.
        /// </summary>
        /// <param name="eventBusPublisher">Event bus publisher.</param>
        /// <param name="topic">Topic.</param>
        /// <param name="eventName">Event name.</param>
        /// <param name="dto">Event data.</param>
        /// <param name="handler">Response handler.</param>
        public PublishRequestAction(IEventBusPublisher eventBusPublisher,
                                    string topic,
                                    string eventName,
                                    IFastSerializable dto,
                                    Action<TResponse> handler = null)
        {
            _eventBusPublisher = eventBusPublisher;
            _topic = topic;
            _eventName = eventName;
            _dto = dto;
            _handler = handler;
        }

        /// <inheritdoc />
        public override void Begin()
        {
            // The token is never cancelled, so the request ends only through completion or the
            // bus's own cancellation. It is created before base.Begin so Update never sees it as
            // null.
            _request = _eventBusPublisher.PublishRequest<TResponse>(_topic, _eventName, _dto, new CancellationToken());
            base.Begin();
        }
        
        /// <inheritdoc />
        public override void End()
        {
            // Disposes the request even if the response never arrived.
            _request.Dispose();
            base.End();
        }

        protected override bool Update(float elapsedtime, float lastupdatetime)
        {
            // The handler runs only on completion and reads Task.Result, which is already
            // available at that point, so it does not block.
            if (_request.IsCompleted && _handler != null)
            {
                _handler.Invoke(_request.Task.Result);
            }
            // A cancelled request ends the action without calling the handler.
            return _request.IsCompleted || _request.IsCanceled;
        }
    }
}
