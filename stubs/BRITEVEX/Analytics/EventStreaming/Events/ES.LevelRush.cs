// Stand-in for the framework's event-stream events of the level rush (BRITEVEX.Analytics.EventStreaming.Events.ES): the
// progress, success and times-up popups' impressions (a failed one with its reason) and the reward's collection, each
// with the challenge.
using EventStreaming;

namespace BRITEVEX.Analytics.EventStreaming.Events
{
    public static partial class ES
    {
        public static EventStreamEvent LevelRushFailPopupImpressionFailEvent(string failReason, string challengeId) =>
            Event(nameof(LevelRushFailPopupImpressionFailEvent), ("failReason", failReason), ("challengeId", challengeId));

        public static EventStreamEvent LevelRushFailPopupImpressionSuccessEvent(string challengeId) =>
            Event(nameof(LevelRushFailPopupImpressionSuccessEvent), ("challengeId", challengeId));

        public static EventStreamEvent LevelRushProgressPopupImpressionFailEvent(string failReason, string challengeId) =>
            Event(nameof(LevelRushProgressPopupImpressionFailEvent), ("failReason", failReason), ("challengeId", challengeId));

        public static EventStreamEvent LevelRushProgressPopupImpressionSuccessEvent(string challengeId) =>
            Event(nameof(LevelRushProgressPopupImpressionSuccessEvent), ("challengeId", challengeId));

        public static EventStreamEvent LevelRushRewardCollectFailEvent(string challengeId) =>
            Event(nameof(LevelRushRewardCollectFailEvent), ("challengeId", challengeId));

        public static EventStreamEvent LevelRushRewardCollectSkippedEvent(string challengeId) =>
            Event(nameof(LevelRushRewardCollectSkippedEvent), ("challengeId", challengeId));

        public static EventStreamEvent LevelRushRewardCollectSuccessEvent(string challengeId) =>
            Event(nameof(LevelRushRewardCollectSuccessEvent), ("challengeId", challengeId));

        public static EventStreamEvent LevelRushSuccessPopupImpressionFailEvent(string failReason, string challengeId) =>
            Event(nameof(LevelRushSuccessPopupImpressionFailEvent), ("failReason", failReason), ("challengeId", challengeId));

        public static EventStreamEvent LevelRushSuccessPopupImpressionSuccessEvent(string challengeId) =>
            Event(nameof(LevelRushSuccessPopupImpressionSuccessEvent), ("challengeId", challengeId));
    }
}

