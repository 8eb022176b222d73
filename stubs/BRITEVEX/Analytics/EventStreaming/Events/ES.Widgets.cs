// Stand-in for the framework's event-stream events of the machine's widgets panel (BRITEVEX.Analytics.EventStreaming.Events.ES).
using EventStreaming;

namespace BRITEVEX.Analytics.EventStreaming.Events
{
    public static partial class ES
    {
        /// <summary>The widgets panel is shown, with its widget kinds by priority.</summary>
        public static EventStreamEvent WidgetsPanelActivatedEvent(string widgets) => Event(nameof(WidgetsPanelActivatedEvent), ("widgets", widgets));

        public static EventStreamEvent WidgetPanelStateChangedEvent(string state) => Event(nameof(WidgetPanelStateChangedEvent), ("state", state));

        public static EventStreamEvent UserClickedOnWidgetEvent(string widgetType, string position, string clickAction) =>
            Event(nameof(UserClickedOnWidgetEvent), ("widgetType", widgetType), ("position", position), ("clickAction", clickAction));
    }
}
