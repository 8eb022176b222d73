/*
 * Forwards the arena's "opened" and "click" reports to IRenvatraAnalytics. Each method hands its
 * string argument to the matching ES call and passes the returned value to LogEvent. No state is
 * kept between calls.
 */
using BRITEVEX.Analytics;
using BRITEVEX.Analytics.EventStreaming.Events;

namespace BRITEVEX.XHunt.Arena.Analytics
{
	public class XHuntArenaAnalytics : IXHuntArenaAnalytics
	{
		private readonly IRenvatraAnalytics _analytics;

		public XHuntArenaAnalytics(IRenvatraAnalytics analytics)
		{
			_analytics = analytics;
		}

		public void LogXHuntOpened(string openingSource)
		{
			var es = ES.XhuntOpenedEvent(openingSource);
			_analytics.LogEvent(es);
		}

		public void LogXHuntArenaClick(string openTarget)
		{
			var es = ES.XhuntArenaClickEvent(openTarget);
			_analytics.LogEvent(es);
		}
	}
}
