// Stand-in for the framework's event-stream events of the daily treats (BRITEVEX.Analytics.EventStreaming.Events.ES):
// the collect popup's and the calendar's impressions, the collect action and its result, a completed cycle, each with
// the cycle, the step in it and the bonus.
using EventStreaming;

namespace BRITEVEX.Analytics.EventStreaming.Events
{
    public static partial class ES
    {
        public static EventStreamEvent MyDailyTreatCollectRewardImpressionSuccessEvent(string cycleNumber, string stepInCycle, string bonusId) =>
            Event(nameof(MyDailyTreatCollectRewardImpressionSuccessEvent), ("cycleNumber", cycleNumber), ("stepInCycle", stepInCycle), ("bonusId", bonusId));

        public static EventStreamEvent MyDailyTreatCollectRewardImpressionFailedEvent(string cycleNumber, string stepInCycle, string bonusId) =>
            Event(nameof(MyDailyTreatCollectRewardImpressionFailedEvent), ("cycleNumber", cycleNumber), ("stepInCycle", stepInCycle), ("bonusId", bonusId));

        public static EventStreamEvent MyDailyTreatCollectRewardUserActionEvent(string cycleNumber, string stepInCycle, string bonusId) =>
            Event(nameof(MyDailyTreatCollectRewardUserActionEvent), ("cycleNumber", cycleNumber), ("stepInCycle", stepInCycle), ("bonusId", bonusId));

        public static EventStreamEvent MyDailyTreatCollectRewardOperationSuccessEvent(string cycleNumber, string stepInCycle, string bonusId) =>
            Event(nameof(MyDailyTreatCollectRewardOperationSuccessEvent), ("cycleNumber", cycleNumber), ("stepInCycle", stepInCycle), ("bonusId", bonusId));

        public static EventStreamEvent MyDailyTreatCollectRewardOperationFailedEvent(string cycleNumber, string stepInCycle, string bonusId) =>
            Event(nameof(MyDailyTreatCollectRewardOperationFailedEvent), ("cycleNumber", cycleNumber), ("stepInCycle", stepInCycle), ("bonusId", bonusId));

        public static EventStreamEvent MyDailyTreatCalendarImpressionSuccessEvent(string cycleNumber, string stepInCycle, string bonusId) =>
            Event(nameof(MyDailyTreatCalendarImpressionSuccessEvent), ("cycleNumber", cycleNumber), ("stepInCycle", stepInCycle), ("bonusId", bonusId));

        public static EventStreamEvent MyDailyTreatCalendarImpressionFailedEvent(string cycleNumber, string stepInCycle, string bonusId) =>
            Event(nameof(MyDailyTreatCalendarImpressionFailedEvent), ("cycleNumber", cycleNumber), ("stepInCycle", stepInCycle), ("bonusId", bonusId));

        public static EventStreamEvent MyDailyTreatCycleCompletedEvent(string cycleNumber, string stepInCycle, string bonusId) =>
            Event(nameof(MyDailyTreatCycleCompletedEvent), ("cycleNumber", cycleNumber), ("stepInCycle", stepInCycle), ("bonusId", bonusId));
    }
}
