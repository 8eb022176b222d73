/*
 * Config for one wait: the event to publish, the success event to wait for, and optional failure
 * events.
 */
using SF.Common.Dto;
using BRITEVEX.Machines.Slots.Components.Utils.EventBus;

namespace BRITEVEX.Machines.Slots.Components.WaitEventsOnPreloader.Configs
{
    public class WaitEventDto : IDto
    {
        public EventBusEvent pushEvent;
        public EventBusEvent waitEvent;
        public EventBusEvent[] failEvents;
    }
}
