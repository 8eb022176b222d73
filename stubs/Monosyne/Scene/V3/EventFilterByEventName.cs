// Stand-in for the Monosyne engine's scene event filter (Monosyne.Scene.V3.EventFilterByEventName): put in a control's
// EventFilters, it runs its handler when the control raises the scene event of that name (SceneEvents.Raise, as a
// scene's animation does at its markers).
using System;

namespace Monosyne.Scene.V3
{
    public class EventFilterByEventName
    {
        private readonly Action _handler;

        public EventFilterByEventName(string eventName, Action handler)
        {
            EventName = eventName;
            _handler = handler;
        }

        public string EventName { get; }

        /// <summary>Runs the handler when the event is the one filtered.</summary>
        public void Filter(string eventName)
        {
            if (eventName == EventName)
                _handler?.Invoke();
        }
    }
}
