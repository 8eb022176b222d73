/*
 * Builds actions that dispatch events through the slot event dispatcher, either as a plain
 * dispatch or as a dispatch followed by waiting on a WaitAction sent with the event. Publishing
 * serialized event-bus events is refused. Request actions are forwarded to a second factory
 * supplied at construction.
 */
namespace BRITEVEX.AnimationBuilder.Implementation.ActionFactories
{
    #region using

    using System;

    using Monosyne.Actions.Interval;

    using BRITEVEX.SlotEventDispatcher.EventData;

    #endregion

    public class SlotEventDispatcherActionFactory : Contracts.ActionFactories.IEventActionFactory
    {
        #region Fields

        private readonly SlotEventDispatcher.ISlotEventDispatcher  _slotEventDispatcher;

        /// <summary>
        /// This factory may be null, since the constructor does not check it. Only
        /// CreatePublishRequestAction uses it.
        /// </summary>
        private readonly Contracts.ActionFactories.IEventActionFactory _eventBusEventActionFactory;

        #endregion

        #region Constructors

        public SlotEventDispatcherActionFactory(
            SlotEventDispatcher.ISlotEventDispatcher slotEventDispatcher,
            Contracts.ActionFactories.IEventActionFactory eventBusEventActionFactory)
        {
            if (slotEventDispatcher == null)
            {
                throw new ArgumentException($"Parameter 'slotEventDispatcher' can't be null");
            }
            this._slotEventDispatcher = slotEventDispatcher;
            _eventBusEventActionFactory = eventBusEventActionFactory;
        }
        #endregion

        public AbstractIntervalAction CreateDispatchEventAction(string eventName, object eventData = null)
        {
            // Both dispatch methods reject a null or empty name before building anything.
            if (string.IsNullOrEmpty(eventName))
            {
                throw new ArgumentException($"Parameter '{nameof(eventName)}' can't be null or empty");
            }
            // eventData is cast with 'as', so data that does not implement IEventData arrives as
            // null instead of throwing.
            return new BRITEVEX.AnimationActions.DispatchEventAction(_slotEventDispatcher,
                new BRITEVEX.SlotEventDispatcher.SimpleEventWithId(eventName, eventData as SlotEventDispatcher.IEventData));
        }

        public AbstractIntervalAction CreateSerializeAndPublishEventAction(string eventName, EventBus.Events.Data.IFastSerializable eventData, string topicName = null)
        {
            // This method always throws, whatever the arguments.
            throw new InvalidOperationException($"SlotEventDispatcherActionFactory can't be used to dispatch event bus events. Use EventBusEventActionFactory");
        }

        public AbstractIntervalAction CreateDispatchAndWaitEventAction(string eventName, object eventData = null, bool dispatchOnEnd = true)
        {
            if (string.IsNullOrEmpty(eventName))
            {
                throw new ArgumentException($"Parameter '{nameof(eventName)}' can't be null or empty");
            }

            // Each created action gets its own WaitAction, which is both sent inside the event
            // data and stepped as the second series step. The series therefore finishes only when
            // that instance completes.
            var waitForPopupClosedAction = new global::ReelsEngine.BaseGame.WaitAction();            
            return new AnimationActions.QuickSeriesAction(
                new AbstractIntervalAction[]
                {
                    new Monosyne.Actions.FuncIntervalAction(() =>
                        {
                            // Unlike CreateDispatchEventAction, this wraps eventData in
                            // WaitActionAndData without any IEventData cast.
                            _slotEventDispatcher.Dispatch(new SlotEventDispatcher.SimpleEventWithId(eventName,
                                new WaitActionAndData(eventData, waitForPopupClosedAction)));
                        }, dispatchOnEnd),
                    waitForPopupClosedAction
                });
        }        

        /// <summary>
        /// If no event-bus factory was supplied, calling this method throws NullReferenceException.
        /// </summary>
        public AbstractIntervalAction CreatePublishRequestAction<TResponse>(
            string eventName,
            EventBus.Events.Data.IFastSerializable dto,
            string topicName = null,
            Func<TResponse, AbstractIntervalAction> func = null) 
            where TResponse : EventBus.Events.Data.IFastDeserializable, new()
        {
            // The response callback is forwarded to the event bus factory.
            return _eventBusEventActionFactory.CreatePublishRequestAction<TResponse>(eventName, dto, topicName, func);
        }
    }
}
