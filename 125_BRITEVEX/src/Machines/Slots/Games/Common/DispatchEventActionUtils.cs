/*
 * Helpers that build dispatch actions for two fixed slot events: the show-postponed-popup event
 * and the start-game-animation-complete event.
 */
using Core.Controllers.Infra.Events;
using SF.Common.SlotEventDispatching;
using BRITEVEX.AnimationActions;
using BRITEVEX.Machines.Controllers.Events;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.Composite;
using BRITEVEX.Machines.SlotEngine;
using BRITEVEX.SlotEventDispatcher;

namespace BRITEVEX.Machines.Slots.Games.Common
{
    public static class DispatchEventActionUtils
    {
        public static DispatchEventAction MakeShowPostponedPopup(ISlotEventDispatcher eventDispatcher, bool doOnEnd = false)
        {
            // A new event instance is created on each call. doOnEnd defaults to false unless the
            // caller passes true.
            return new DispatchEventAction(eventDispatcher, new ShowPopupInCustomOrderEvent(), doOnEnd);
        }

        public static DispatchEventAction MakeStartGameAnimationCompleteEvent(ISlotEventDispatcher eventDispatcher)
        {
            // This action always dispatches with doOnEnd set to true, reusing the event's shared
            // Default instance.
            return (new DispatchEventAction(eventDispatcher, StartGameAnimationCompleteEvent.Default, true));
        }
    }
}
