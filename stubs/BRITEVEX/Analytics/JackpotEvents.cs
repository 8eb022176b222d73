// Stand-in written from the program's callers: BRITEVEX.Analytics.JackpotEvents is used here but not held by this program.
// The jackpot screens' analytics events, each named after its method (with the bet index or visibility given).
using BRITEVEX.Analytics.EventStreaming.Events;

namespace BRITEVEX.Analytics
{
    public partial class JackpotEvents
    {
        public static global::EventStreaming.EventStreamEvent EligibilityCancelEvent() => ES.Event(nameof(EligibilityCancelEvent));
        public static global::EventStreaming.EventStreamEvent EligibilitySelectTotalBetEvent(int index) =>
            ES.Event(nameof(EligibilitySelectTotalBetEvent), ("index", index.ToString()));
        public static global::EventStreaming.EventStreamEvent EligibilityShowFailEvent() => ES.Event(nameof(EligibilityShowFailEvent));
        public static global::EventStreaming.EventStreamEvent EligibilityShowSuccessEvent() => ES.Event(nameof(EligibilityShowSuccessEvent));
        public static global::EventStreaming.EventStreamEvent JackpotPanelShowEvent() => ES.Event(nameof(JackpotPanelShowEvent));
        public static global::EventStreaming.EventStreamEvent JackpotTopPanelChangeVisibilityEvent(bool value) =>
            ES.Event(nameof(JackpotTopPanelChangeVisibilityEvent), ("visible", value.ToString()));
        public static global::EventStreaming.EventStreamEvent JackpotTopPanelInfoEvent() => ES.Event(nameof(JackpotTopPanelInfoEvent));
    }
}
