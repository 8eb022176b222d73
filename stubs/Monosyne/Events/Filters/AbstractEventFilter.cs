// Stand-in for the Monosyne engine's base event filter (Monosyne.Events.Filters.AbstractEventFilter): a node's filter
// (one of its EventFilters) that handles the events reaching the node in its own way. A filter that only answers
// FilterEvent takes (accepts) the events it answers true for, so they reach nothing below.
namespace Monosyne.Events.Filters
{
    public abstract class AbstractEventFilter : IEventFilter
    {
        public virtual void Handle(Event e)
        {
            if (FilterEvent(null, e))
                e.Accept();
        }

        /// <summary>True when the filter takes the event (the listener is the node it reached, when known).</summary>
        public virtual bool FilterEvent(IEventListener listener, Event e) => false;
    }
}
