// Stand-in for the slot event dispatcher's event extensions (BRITEVEX.SlotEventDispatcher): whether an event is the plain slot
// event of an id, as the components ask it of the events they handle, and the data such an event carries.
using Core.Controllers.Infra.Events;

namespace BRITEVEX.SlotEventDispatcher
{
    public static class SimpleEventExtensions
    {
        public static bool IsSimpleEvent(this IEvent e, string id) => SimpleEventWithId.IsSimpleEvent(e, id);

        public static bool TryGetSimpleEventData<T>(this IEvent e, string id, out T data) where T : IEventData =>
            SimpleEventWithId.TryGetSimpleEventData(e, id, out data);
    }
}
