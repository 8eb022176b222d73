/*
 * Sends two shiny-collection analytics events through the injected RenvatraAnalytics: a
 * get-shiny-cards click labelled "ShinyCollection" and a named enter-collection event, each logged
 * as soon as it is built.
 */
using BRITEVEX.Analytics.EventStreaming.Events;
using BRITEVEX.Analytics;

namespace BRITEVEX.ShinyChallenge.Analytics
{
	internal class ShinyChallengeAnalytics : IShinyChallengeAnalytics
	{
		private readonly RenvatraAnalytics _analytics;

		public ShinyChallengeAnalytics(RenvatraAnalytics analytics)
		{
			_analytics = analytics;
		}

		public void TrackGetShinyCardsClick()
		{
			var analyticsEvent = ES.CollectiblesGetShinyCardsEvent("ShinyCollection");
			_analytics.LogEvent(analyticsEvent);
		}

		public void TrackEnterShinyCollection()
		{
			var analyticsEvent = ES.Event("COLLECTIBLES_ENTER_SHINY_COLLECTION");
			_analytics.LogEvent(analyticsEvent);
		}
	}
}
