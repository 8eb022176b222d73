/*
 * Logs a referral reward event given its event type string.
 */
namespace BRITEVEX.FtueReferralReward.Analytics {
    public interface IFtueReferralInvateAnalytics {
        void LogFtueReferralRewardESEvent(string eventType);
    }
}
