/*
 * Dispatches an event that carries the given data together with a WaitAction, then can wait on
 * that same WaitAction instance. Build makes a two-step series: the dispatch call, then either the
 * WaitAction or an empty zero-length action. The event's handler therefore receives the exact
 * action the series waits on.
 */
namespace BRITEVEX.AnimationActions
{
    using System;
    using System.Collections.Generic;


    using Monosyne.Actions.Interval;

    using global::ReelsEngine.BaseGame;

    using BRITEVEX.SlotEventDispatcher;
    using BRITEVEX.SlotEventDispatcher.EventData;
    
    /// <summary>
    /// The dispatch event and wait action.
    /// </summary>
    public class DispatchEventAndWaitAction : BaseAction
    {
        private readonly bool _shouldWait;

        private readonly ISlotEventDispatcher _slotEventDispatcher;

        private readonly string _eventId;

        private readonly object _data;

        private readonly bool _doOnEnd;

        public DispatchEventAndWaitAction(string eventId, ISlotEventDispatcher slotEventDispatcher, object data = null, bool shouldWait = true, bool doOnEnd = true)
        {
            // A null or empty id and a null dispatcher both throw ArgumentException.
            if (string.IsNullOrEmpty(eventId))
            {
                throw new ArgumentException($"Parameter '{nameof(eventId)}' can't be null or empty.");
            }
            if (slotEventDispatcher == null)
            {
                throw new ArgumentException($"Parameter '{nameof(slotEventDispatcher)}' can't be null.");
            }
            this._eventId = eventId;
            this._slotEventDispatcher = slotEventDispatcher;
            this._data = data;
            this._shouldWait = shouldWait;
            this._doOnEnd = doOnEnd;
        }

        protected override AbstractIntervalAction Build()
        {
            // When shouldWait is false this stays null, so the event carries a null wait action
            // and the second step is an empty action.
            WaitAction waitAction = null;

            if (this._shouldWait)
            {
                waitAction = new WaitAction();
            }

            var result = new List<AbstractIntervalAction>
            {
                new Monosyne.Actions.FuncIntervalAction(() =>
                {
                    // A new event object is built on each dispatch, wrapping the data and the wait
                    // action captured when Build ran.
                    this._slotEventDispatcher.Dispatch(new SimpleEventWithId(this._eventId,
                        new WaitActionAndData(this._data, waitAction)));
                }, this._doOnEnd),
                waitAction ?? (AbstractIntervalAction)new EmptyIntervalAction(0)
            };

            return new Monosyne.Actions.SeriesAction(result);
        }
    }
}
