// Stand-in for the Monosyne engine's disabling event filter (Monosyne.Events.Filters.DisablerEventFilter): on a node, it
// takes the events of the given type (a touch while the node is disabled), so they reach nothing below.
using System;

namespace Monosyne.Events.Filters
{
    public class DisablerEventFilter : AbstractEventFilter
    {
        private readonly Type _eventType;

        public DisablerEventFilter(Type eventType)
        {
            _eventType = eventType;
        }

        public override void Handle(Event e)
        {
            if (_eventType.IsInstanceOfType(e))
                e.Accept();
        }
    }
}
