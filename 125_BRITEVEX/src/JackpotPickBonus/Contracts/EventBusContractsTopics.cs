/*
 * Internal event-bus topic name string for vibration.
 */
namespace BRITEVEX.JackpotPickBonus.Contracts {
    internal static class EventBusContractsTopics {
        public const string VibrationTopic = "Vibration";
    }
}
