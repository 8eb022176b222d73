/*
 * Builds actions that publish events through an event bus publisher, with a default topic fixed at
 * construction. The dispatch and serialize-and-publish methods return a FuncIntervalAction that
 * publishes only when it runs. Dispatch-and-wait publishes the data together with a WaitAction and
 * then runs that same WaitAction in series. The request method returns a PublishRequestAction,
 * optionally followed by an action built from the response by the caller's func.
 */
using EventBus;
using EventBus.Events.Data;
using Linq.Extras;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationActions;
using BRITEVEX.AnimationActions.EventBus;
using BRITEVEX.SlotEventDispatcher.EventData;
using System;
using XLog;
using ReelsEngine.BaseGame;

namespace BRITEVEX.AnimationBuilder.Implementation.ActionFactories
{
    public class EventBusEventActionFactory : IEventActionFactory
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(EventBusEventActionFactory));

        /// <summary>
        /// Guaranteed non-empty by the constructor, which makes it a valid fallback whenever a
        /// caller's topic is missing.
        /// </summary>
        private readonly string _topicId;
        private readonly IEventBusPublisher _eventBusPublisher;

        public EventBusEventActionFactory(string topicId, IEventBusPublisher eventBusPublisher)
        {
            if (string.IsNullOrEmpty(topicId)) throw new ArgumentException(string.Format("Parameter '{0}' can't be null or empty", "topicId"));
            if (eventBusPublisher == null) throw new ArgumentException(string.Format("Parameter '{0}' can't be null", "eventBusPublisher"));
            _topicId = topicId;
            _eventBusPublisher = eventBusPublisher;
        }

        public AbstractIntervalAction CreateDispatchEventAction(string eventName, object eventData = null)
        {
            if (string.IsNullOrEmpty(eventName)) throw new ArgumentException(string.Format("Parameter '{0}' can't be null or empty", "eventName"));
            // Always publishes to the default topic. eventData may be null and is passed through
            // as is.
            return new FuncIntervalAction(() => { _eventBusPublisher.Publish(_topicId, eventName, eventData); });
        }

        public AbstractIntervalAction CreateSerializeAndPublishEventAction(string eventName, IFastSerializable eventData, string topicName = null)
        {
            if (string.IsNullOrEmpty(eventName)) throw new ArgumentException(string.Format("Parameter '{0}' can't be null or empty", "eventName"));
            return new FuncIntervalAction(() =>
            {
                // Only a null topicName falls back to the default here. An empty string is passed
                // through, whereas CreatePublishRequestAction treats an empty topic as the default
                // too.
                _eventBusPublisher.SerializeAndPublish(topicName ?? _topicId, eventName, eventData);
            });
        }

        public AbstractIntervalAction CreateDispatchAndWaitEventAction(string eventName, object eventData = null, bool dispatchOnEnd = true)
        {
            if (string.IsNullOrEmpty(eventName)) throw new ArgumentException(string.Format("Parameter '{0}' can't be null or empty", "eventName"));
            // The same WaitAction instance travels inside the event payload and is also the second
            // step of the series, so the receiver of the event holds the exact action the series
            // is waiting on.
            WaitAction waitForPopupClosedAction = new WaitAction();

            // QuickSeriesAction runs the publish step first, then the wait. dispatchOnEnd is
            // forwarded to FuncIntervalAction as its second argument.
            return new QuickSeriesAction(
                new FuncIntervalAction(() => { _eventBusPublisher.Publish(_topicId, eventName, new WaitActionAndData(eventData, waitForPopupClosedAction)); }, dispatchOnEnd),
                waitForPopupClosedAction
            );
        }

        public AbstractIntervalAction CreatePublishRequestAction<TResponse>(string eventName, IFastSerializable dto, string topicName = null, Func<TResponse, AbstractIntervalAction> func = null) where TResponse : IFastDeserializable, new()
        {
            // A null or empty topic falls back to the default topic.
            topicName = topicName.IsNullOrEmpty() ? _topicId : topicName;
            // After the fallback, topicName can be empty only if _topicId were empty, which the
            // constructor prevents. In practice this check rejects an empty eventName or a null
            // dto.
            if (string.IsNullOrEmpty(eventName) || string.IsNullOrEmpty(topicName) || dto == null) throw new ArgumentException("CreatePublishRequestAction - arguments can't be null or empty");

            if (func == null)
            {
                // Without a handler, the bare request action is returned and the response is not
                // turned into a follow-up step.
                return new PublishRequestAction<TResponse>(_eventBusPublisher, topicName, eventName, dto);
            }
            
            // Starts as a zero-length empty action, so the second step still has an action to run
            // if the response callback never assigns one.
            AbstractIntervalAction handlerAction = new EmptyIntervalAction(0f);
            PublishRequestAction<TResponse> publishRequestAction = new PublishRequestAction<TResponse>(_eventBusPublisher, topicName, eventName, dto, (responseDto) =>
            {
                // Reassigns the captured local variable, not a copy, so the lambda below sees the
                // handler built from the response.
                handlerAction = func(responseDto);
            });

            // Because the lambda captures handlerAction, it returns whatever the variable holds at
            // the moment GCFriendlyLazyAction calls it: the func result once the callback has run,
            // otherwise the empty action.
            return new SeriesAction(
                publishRequestAction,
                new GCFriendlyLazyAction(() => handlerAction)
            );
        }
    }
}
