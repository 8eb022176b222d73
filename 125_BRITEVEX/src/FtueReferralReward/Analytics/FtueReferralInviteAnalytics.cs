/*
 * Logs one event-stream analytics event for the referral invite link, tagged with the given action
 * string, for example "ReferralInviteLinkClicked".
 */
using BRITEVEX.Analytics.EventStreaming.Events;
using BRITEVEX.Analytics;

namespace BRITEVEX.FtueReferralReward.Analytics
{
	public class FtueReferralInviteAnalytics : IFtueReferralInvateAnalytics
	{
		private readonly IRenvatraAnalytics _analytics;

		public FtueReferralInviteAnalytics(IRenvatraAnalytics analytics)
		{
			_analytics = analytics;
		}

		public void LogFtueReferralRewardESEvent(string action)
		{
			_analytics.LogEvent(ES.FtueReferralInviteLinkEvent(action));
		}
	}
}
