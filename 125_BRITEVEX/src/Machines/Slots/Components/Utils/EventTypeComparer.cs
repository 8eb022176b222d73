/*
 * Tests events against one stored type by exact runtime type equality, so a subclass of the stored
 * type does not match.
 */
using Core.Controllers.Infra.Events;
using System;

namespace BRITEVEX.Machines.Slots.Components.Utils
{
    public class EventTypeComparer
    {
        private readonly Type _eventType;

        public EventTypeComparer(Type eventType)
        {
            _eventType = eventType;
        }

        public bool Compare(IEvent e)
        {
            return e.GetType() == _eventType;
        }
    }
}
