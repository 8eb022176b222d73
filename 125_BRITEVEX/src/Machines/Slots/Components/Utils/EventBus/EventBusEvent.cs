/*
 * Data object naming one event bus message by its topic, its event name and the payload type to
 * subscribe with.
 */
using SF.Common.Dto;

namespace BRITEVEX.Machines.Slots.Components.Utils.EventBus
{
    public class EventBusEvent : IDto
    {
        public string Topic;
        public string Event;
        public EventBusType Type;
    }
}
