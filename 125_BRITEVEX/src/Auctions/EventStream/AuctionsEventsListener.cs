/*
 * Turns auction error and intro-flow notifications into analytics events. Errors are also written
 * to the local log, while intro start and end go only to analytics, each tagged with the config id
 * passed in.
 */
using System;
using BRITEVEX.Analytics;
using BRITEVEX.Analytics.EventStreaming.Events;
using XLog;

namespace BRITEVEX.Auctions.EventStream
{
	public class AuctionsEventsListener : IAuctionsEventsListener
    {
		private readonly ISlotomaniaAnalytics _analytics;
        
        public AuctionsEventsListener(ISlotomaniaAnalytics analytics)
        {
            _analytics = analytics;
        }

        private static readonly Logger Log = LogManager.Default.GetLogger("AuctionsEventsListener");

        public void OnError(Exception exception, string flowName = null)
        {
            Log.Error($"Exception happened during {flowName} flow", exception);
            // The full exception.ToString() text is sent, stack trace included once the exception
            // has been thrown, and flowName stays null when the caller omits it.
            _analytics.LogEvent(ES.AuctionsErrorEvent(exception.ToString(), flowName));
        }

        public void OnIntroFlowStarted(string configId)
        {
            _analytics.LogEvent(ES.AuctionsIntroFlowStartedEvent(configId));
        }

        public void OnIntroFlowEnded(string configId)
        {
            _analytics.LogEvent(ES.AuctionsIntroFlowEndedEvent(configId));
        }
    }
}
