// Stand-in for the framework's event-stream events of the bonus games (BRITEVEX.Analytics.EventStreaming.Events.ES).
using EventStreaming;

namespace BRITEVEX.Analytics.EventStreaming.Events
{
    public static partial class ES
    {
        /// <summary>The player opened a bonus game's info page.</summary>
        public static EventStreamEvent BonusInfoPageOpenedEvent(string businessMonitoringKey, string type, string launchMode) =>
            Event(nameof(BonusInfoPageOpenedEvent), ("businessMonitoringKey", businessMonitoringKey), ("type", type), ("launchMode", launchMode));

        /// <summary>The player muted the sound during a bonus game.</summary>
        public static EventStreamEvent SoundDuringBonusWasTurnedOffEvent(string businessMonitoringKey, string type, string launchMode) =>
            Event(nameof(SoundDuringBonusWasTurnedOffEvent), ("businessMonitoringKey", businessMonitoringKey), ("type", type), ("launchMode", launchMode));

        /// <summary>The player turned the sound on during a bonus game.</summary>
        public static EventStreamEvent SoundDuringBonusWasTurnedOnEvent(string businessMonitoringKey, string type, string launchMode) =>
            Event(nameof(SoundDuringBonusWasTurnedOnEvent), ("businessMonitoringKey", businessMonitoringKey), ("type", type), ("launchMode", launchMode));
    }
}
