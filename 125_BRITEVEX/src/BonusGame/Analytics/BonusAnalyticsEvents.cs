/*
 * Factory methods for bonus game analytics events. Each builds one event-stream event through ES
 * with the fixed businessMonitoringKey BUSINESS_MONITORING and passes the caller's type and launch
 * mode through unchanged. The events cover the info page being opened and sound being turned off
 * or on during a bonus.
 */
using EventStreaming;
using BRITEVEX.Analytics.EventStreaming.Events;

namespace BRITEVEX.BonusGame.Analytics
{
    public class BonusAnalyticsEvents
    {
        public static EventStreamEvent InfoPageOpenedEvent(string type, string launchMode) 
        {
            return ES.BonusInfoPageOpenedEvent(
                businessMonitoringKey: "BUSINESS_MONITORING",
                type: type,
                launchMode: launchMode
            );
        }
        
        public static EventStreamEvent SoundDuringBonusWasTurnedOffEvent(string type, string launchMode)
        {
            return ES.SoundDuringBonusWasTurnedOffEvent(
                businessMonitoringKey: "BUSINESS_MONITORING",
                type: type,
                launchMode: launchMode
            );
        }
        
        public static EventStreamEvent SoundDuringBonusWasTurnedOnEvent(string type, string launchMode)
        {
            return ES.SoundDuringBonusWasTurnedOnEvent(
                businessMonitoringKey: "BUSINESS_MONITORING",
                type: type,
                launchMode: launchMode
            );
        }
    }
}
