// Stand-in for the framework's event-stream events of the elevator mini-game (BRITEVEX.Analytics.EventStreaming.Events.ES).
using EventStreaming;

namespace BRITEVEX.Analytics.EventStreaming.Events
{
    public static partial class ES
    {
        public static EventStreamEvent SlotoshowGrabAndGoClickedEvent(string gemsBalance, string level) =>
            Event(nameof(SlotoshowGrabAndGoClickedEvent), ("gemsBalance", gemsBalance), ("level", level));

        public static EventStreamEvent SlotoshowGrabAndGoKeepPlayingEvent(string source, string gemsBalance, string level) =>
            Event(nameof(SlotoshowGrabAndGoKeepPlayingEvent), ("source", source), ("gemsBalance", gemsBalance), ("level", level));

        public static EventStreamEvent SlotoshowLeaveEvent(string source, string gemsBalance, string level) =>
            Event(nameof(SlotoshowLeaveEvent), ("source", source), ("gemsBalance", gemsBalance), ("level", level));

        public static EventStreamEvent SlotoshowBuyExtraPickEvent(string source, string gemsBalance, string level) =>
            Event(nameof(SlotoshowBuyExtraPickEvent), ("source", source), ("gemsBalance", gemsBalance), ("level", level));
    }
}
