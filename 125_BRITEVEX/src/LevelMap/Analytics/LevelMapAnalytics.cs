/*
 * Builds analytics events for the level map popups and logs them. Each public method turns its
 * arguments into strings, passes them to the matching ES method and hands the returned value to
 * LogEvent on the injected analytics service. Trail popup calls carry the open source, mapped to
 * an upper-case label by OpenSourceToString. Milestone popup calls carry the step position as text
 * and the reward id. The CTA and close actions carry a fixed label. No state is kept apart from
 * the injected service, so the methods can be called in any order.
 */
using BRITEVEX.Analytics;
using BRITEVEX.Analytics.EventStreaming.Events;
using BRITEVEX.LevelMap.API;

namespace BRITEVEX.LevelMap.Analytics
{
    public class LevelMapAnalytics : ILevelMapAnalytics
    {
        /// <summary>
        /// Every method writes through this one service; it is set once in the constructor and
        /// never replaced.
        /// </summary>
        private readonly SlotomaniaAnalytics _analytics;
        
        public LevelMapAnalytics(SlotomaniaAnalytics analytics)
        {
            _analytics = analytics;
        }

        public void LogLevelMapTrailPopupImpressionSuccess(LevelMapOpenSource source)
        {
            var openSource = OpenSourceToString(source);
            var esEvent = ES.LevelMapTrailPopupImpressionSuccessEvent(openSource);
            _analytics.LogEvent(esEvent);
        }

        public void LogLevelMapTrailPopupImpressionFailed(LevelMapOpenSource source, string exception)
        {
            var openSource = OpenSourceToString(source);
            var esEvent = ES.LevelMapTrailPopupImpressionFailedEvent(openSource, exception);
            _analytics.LogEvent(esEvent);
        }

        public void LogLevelMapMilestonePopupImpressionSuccess(int stepPosition, string rewardId)
        {
            // The step position is sent as its decimal text, for example 12 becomes "12".
            var esEvent = ES.LevelMapMilestonePopupImpressionSuccessEvent(stepPosition.ToString(), rewardId);
            _analytics.LogEvent(esEvent);
        }

        public void LogLevelMapMilestonePopupImpressionFailed(int stepPosition, string rewardId, string exception)
        {
            var esEvent = ES.LevelMapMilestonePopupImpressionFailedEvent(stepPosition.ToString(), rewardId, exception);
            _analytics.LogEvent(esEvent);
        }

        public void LogLevelMapMilestonePopupCtaUserAction()
        {
            // The CTA and close actions go through the same ES method and differ only by this
            // label.
            var esEvent = ES.LevelMapMilestonePopupUserActionEvent("CTA");
            _analytics.LogEvent(esEvent);
        }

        public void LogLevelMapMilestonePopupCloseUserAction()
        {
            var esEvent = ES.LevelMapMilestonePopupUserActionEvent("CLOSE");
            _analytics.LogEvent(esEvent);
        }

        /// <summary>
        /// Maps each open source to the fixed label used in the trail popup events, for example
        /// LobbyIcon becomes "LOBBY_ICON".
        /// </summary>
        private static string OpenSourceToString(LevelMapOpenSource source)
        {
            switch (source)
            {
                case LevelMapOpenSource.Widget:
                    return "WIDGET";
                case LevelMapOpenSource.LobbyIcon:
                    return "LOBBY_ICON";
                case LevelMapOpenSource.ReachingMilestone:
                    return "REACH_MILESTONE";
                case LevelMapOpenSource.Restoring:
                    return "RESTORING";
                // An enum value not listed above does not throw; it maps to an empty string, so
                // the event is still logged with a blank source.
                default:
                    return string.Empty;
            }
        }
    }
}
