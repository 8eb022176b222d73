// Stand-in written from the program's callers: BRITEVEX.Analytics.JackpotEvents is used here but not held by this program.

namespace BRITEVEX.Analytics
{
    public partial class JackpotEvents
    {
        public static global::EventStreaming.EventStreamEvent EligibilityCancelEvent() => default;
        public static global::EventStreaming.EventStreamEvent EligibilitySelectTotalBetEvent(int index) => default;
        public static global::EventStreaming.EventStreamEvent EligibilityShowFailEvent() => default;
        public static global::EventStreaming.EventStreamEvent EligibilityShowSuccessEvent() => default;
        public static global::EventStreaming.EventStreamEvent JackpotPanelShowEvent() => default;
        public static global::EventStreaming.EventStreamEvent JackpotTopPanelChangeVisibilityEvent(bool value) => default;
        public static global::EventStreaming.EventStreamEvent JackpotTopPanelInfoEvent() => default;
    }
}
