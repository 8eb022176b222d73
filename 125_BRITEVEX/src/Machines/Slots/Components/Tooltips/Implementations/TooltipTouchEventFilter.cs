/*
 * Turns every touch event passing through a node into an OnClick call with the touch location,
 * without checking the touch's phase, and returns false for every event.
 */
using System;
using Monosyne.Events;
using Monosyne.Events.Filters;

namespace BRITEVEX.Machines.Slots.Components.Tooltips.Implementations
{
    public class TooltipTouchEventFilter : AbstractEventFilter
    {
        public override bool FilterEvent(IEventListener listener, Event e)
        {
            if (e is TouchEvent touchEvent)
            {
                OnClick(touchEvent.Touch.Location);
            }
            return false;
        }
        
        public event Action<Monosyne.Point> OnClick = p => { };
    }
}
