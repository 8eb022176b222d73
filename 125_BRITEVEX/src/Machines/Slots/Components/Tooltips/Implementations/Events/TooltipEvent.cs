/*
 * Immutable event that pairs a tooltip id with a TooltipEventType, for use with the component
 * event system.
 */
using Core.Controllers.Infra.Events;
using BRITEVEX.Machines.Slots.Components.Tooltips.Types;

namespace BRITEVEX.Machines.Slots.Components.Tooltips.Implementations.Events
{
    public class TooltipEvent : IEvent
    {
        public readonly string TooltipId;
        public readonly TooltipEventType EventType;

        public TooltipEvent(string tooltipId, TooltipEventType eventType)
        {
            TooltipId = tooltipId;
            EventType = eventType;
        }
    }
}
