// Stand-in for the Monosyne engine's event filter (Monosyne.Events.Filters): a node's filter that hears the events
// reaching the node (its EventFilters), a scene's named events among them.
namespace Monosyne.Events.Filters
{
    public interface IEventFilter
    {
        void Handle(Event e);
    }
}
