// Stand-in for the Monosyne engine's base event filter (Monosyne.Events.Filters.AbstractEventFilter): a node's filter
// (one of its EventFilters) that handles the events reaching the node in its own way.
namespace Monosyne.Events.Filters
{
    public abstract class AbstractEventFilter : IEventFilter
    {
        public abstract void Handle(Event e);
    }
}
