/*
 * Converts a puzzle mini-game activation into an event-stream event that carries the activation
 * source and game type. It then logs that event through the analytics instance injected at
 * construction.
 */
using BRITEVEX.Analytics;
using BRITEVEX.Analytics.EventStreaming.Events;
using BRITEVEX.HeroGameCore.Bootstrap;

namespace BRITEVEX.HeroGameCore.Analytics
{
	internal class HeroGameAnalytics : IHeroGameAnalytics
	{
		private readonly SlotomaniaAnalytics _analytics;

		public HeroGameAnalytics(SlotomaniaAnalytics analytics)
		{
			this._analytics = analytics;
		}

		public void TrackPuzzleMiniGameActivation(string source, string gameType)
		{
			var eventStreamEvent = ES.PuzzleMiniGameActivationEvent(
				source: source,
				gameType: gameType);

			_analytics.LogEvent(eventStreamEvent);
		}
	}
}
