// Stand-in for the slot's plain event: an id and its data.
using Core.Controllers.Infra.Events;

namespace BRITEVEX.SlotEventDispatcher
{
    public class SimpleEventWithId : IEvent
    {
        public SimpleEventWithId(string id, IEventData data = null)
        {
            Id = id;
            Data = data;
        }

        public string Id { get; }

        public IEventData Data { get; }
    }
}
