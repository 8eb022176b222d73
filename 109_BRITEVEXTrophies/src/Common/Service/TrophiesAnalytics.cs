/*
 * Logs trophies UI interactions to analytics. Each Send method passes this instance's identifier
 * to the matching ES method and hands the returned EventStreamEvent to LogEvent. Because the
 * identifier is made once in the constructor, every event from one instance carries the same
 * value, and a new instance starts a new one.
 */
using EventStreaming;
using BRITEVEX.Analytics;
using BRITEVEX.Analytics.EventStreaming.Events;
using System;

namespace BRITEVEX.Trophies.Common.Service
{
	public class TrophiesAnalytics : ITrophiesAnalytics
	{
		readonly SlotomaniaAnalytics _analytics;
		readonly string _guid;

		public TrophiesAnalytics(SlotomaniaAnalytics analytics)
		{
			_analytics = analytics;
			// Generated once per instance and never changed, so all events this object sends share
			// one string.
			_guid = Guid.NewGuid().ToString();
		}

		public void SendWidgetClicked()
		{
			EventStreamEvent streamEvent = ES.TrophiesWidgetClickedEvent(_guid);
			_analytics.LogEvent(streamEvent);
        }

        public void SendNotificationClosed()
        {
			EventStreamEvent streamEvent = ES.TrophiesReceivingCloseClickedEvent(_guid);
			_analytics.LogEvent(streamEvent);
        }

        public void SendNotificationSpinNow()
        {
			EventStreamEvent streamEvent = ES.TrophiesReceivingSpinNowClickedEvent(_guid);
			_analytics.LogEvent(streamEvent);
        }

		public void SendTrophiesMedalsToProfileButtonClicked()
		{
			EventStreamEvent streamEvent = ES.TrophiesMedalsToProfileButtonClickedEvent(_guid);
			_analytics.LogEvent(streamEvent);
        }
    }
}
