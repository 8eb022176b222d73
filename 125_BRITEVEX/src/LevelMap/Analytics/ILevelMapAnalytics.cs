/*
 * Logs level map analytics: paired success and failed impressions for the trail popup, keyed by
 * open source, and for the milestone popup, keyed by step position and reward id, with each failed
 * variant adding an exception string, plus the milestone popup CTA and close actions.
 */
using BRITEVEX.LevelMap.API;

namespace BRITEVEX.LevelMap.Analytics
{
    public interface ILevelMapAnalytics
    {
        void LogLevelMapTrailPopupImpressionSuccess(LevelMapOpenSource source);
        void LogLevelMapTrailPopupImpressionFailed(LevelMapOpenSource source, string exception);

        void LogLevelMapMilestonePopupImpressionSuccess(int stepPosition, string rewardId);
        void LogLevelMapMilestonePopupImpressionFailed(int stepPosition, string rewardId, string exception);
        void LogLevelMapMilestonePopupCtaUserAction();
        void LogLevelMapMilestonePopupCloseUserAction();
    }
}
