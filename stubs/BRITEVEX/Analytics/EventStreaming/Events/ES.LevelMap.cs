// Stand-in for the framework's event-stream events of the level map (BRITEVEX.Analytics.EventStreaming.Events.ES).
using EventStreaming;

namespace BRITEVEX.Analytics.EventStreaming.Events
{
    public static partial class ES
    {
        /// <summary>The level map's trail popup was shown, opened from the given source.</summary>
        public static EventStreamEvent LevelMapTrailPopupImpressionSuccessEvent(string openSource) =>
            Event(nameof(LevelMapTrailPopupImpressionSuccessEvent), ("openSource", openSource));

        public static EventStreamEvent LevelMapTrailPopupImpressionFailedEvent(string openSource, string exception) =>
            Event(nameof(LevelMapTrailPopupImpressionFailedEvent), ("openSource", openSource), ("exception", exception));

        /// <summary>A milestone's popup was shown for the step and reward.</summary>
        public static EventStreamEvent LevelMapMilestonePopupImpressionSuccessEvent(string stepPosition, string rewardId) =>
            Event(nameof(LevelMapMilestonePopupImpressionSuccessEvent), ("stepPosition", stepPosition), ("rewardId", rewardId));

        public static EventStreamEvent LevelMapMilestonePopupImpressionFailedEvent(string stepPosition, string rewardId, string exception) =>
            Event(nameof(LevelMapMilestonePopupImpressionFailedEvent), ("stepPosition", stepPosition), ("rewardId", rewardId), ("exception", exception));

        /// <summary>What the player did in a milestone's popup (CTA or CLOSE).</summary>
        public static EventStreamEvent LevelMapMilestonePopupUserActionEvent(string action) =>
            Event(nameof(LevelMapMilestonePopupUserActionEvent), ("action", action));
    }
}
