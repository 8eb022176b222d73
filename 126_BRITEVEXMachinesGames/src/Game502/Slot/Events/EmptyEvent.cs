/*
 * An Event subclass with no members, passed where an event argument is required but carries no
 * data.
 */
using Monosyne.Events;

namespace BRITEVEX.Machines.Games.Game502.Slot.Events
{
    public class EmptyEvent : Event
    {
        // Intentionally do nothing.
    }
}
