/*
 * Dispatches one fixed event through the slot event dispatcher. It builds a function interval
 * action around the Dispatch call, and BaseAction runs that action.
 */
namespace BRITEVEX.AnimationActions
{
    using System;

    using Core.Controllers.Infra.Events;
    using Monosyne.Actions;
    using Monosyne.Actions.Interval;

    using BRITEVEX.SlotEventDispatcher;

    public class DispatchEventAction : BaseAction
    {
        private readonly ISlotEventDispatcher _eventDispatcher;

        private readonly IEvent _eventToDispatch;

        private readonly bool _doActionsOnEnd;

        public DispatchEventAction(ISlotEventDispatcher eventDispatcher, IEvent eventToDispatch, bool doActionsOnEnd = true)
        {
            _eventDispatcher = eventDispatcher;
            _eventToDispatch = eventToDispatch;
            _doActionsOnEnd = doActionsOnEnd;
        }

        protected override AbstractIntervalAction Build()
        {
            // The lambda reads the fields when it runs, so every run dispatches the same event
            // object.
            Action delegateCall = () => _eventDispatcher.Dispatch(_eventToDispatch);
            // doActionsOnEnd is passed through unchanged to FuncIntervalAction and defaults to
            // true.
            return new FuncIntervalAction(delegateCall, _doActionsOnEnd);
        }
    }
}
