// Stand-in for the framework's filter that runs an action when an event of the given name reaches the node that holds
// it (SF.Common.EventFilterByEventName), one of the node's EventFilters.
using System;
using Monosyne.Events;
using Monosyne.Events.Filters;

namespace SF.Common
{
    public class EventFilterByEventName : AbstractEventFilter
    {
        private readonly string _eventName;
        private readonly Action _action;

        public EventFilterByEventName(string eventName, Action action)
        {
            _eventName = eventName;
            _action = action;
        }

        /// <summary>A filter whose hearers subscribe to OnEvent.</summary>
        public EventFilterByEventName(string eventName) : this(eventName, null)
        {
        }

        /// <summary>Raised for each event of the name.</summary>
        public event Action OnEvent;

        public override void Handle(Event e)
        {
            if (e.Name != _eventName)
                return;
            _action?.Invoke();
            OnEvent?.Invoke();
        }
    }
}
