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

        /// <summary>An event whose data is a number (its readers take it as IntEventData).</summary>
        public SimpleEventWithId(string id, int value) : this(id, new EventData.IntEventData(value))
        {
        }

        public string Id { get; }

        public IEventData Data { get; }

        /// <summary>
        /// Whether the event is a plain slot event of the given id.
        /// </summary>
        public static bool IsSimpleEvent(IEvent e, string id) => e is SimpleEventWithId simple && simple.Id == id;

        /// <summary>
        /// Whether the event is a plain slot event of the given id carrying data of the given kind; the data is handed out.
        /// </summary>
        public static bool TryGetSimpleEventData<T>(IEvent e, string id, out T data) where T : IEventData
        {
            if (e is SimpleEventWithId simple && simple.Id == id && simple.Data is T typed)
            {
                data = typed;
                return true;
            }

            data = default;
            return false;
        }

        /// <summary>The plain slot event's data when it is of the given kind; none (default) otherwise.</summary>
        public static T GetData<T>(IEvent e) where T : class, IEventData => (e as SimpleEventWithId)?.Data as T;
    }
}
