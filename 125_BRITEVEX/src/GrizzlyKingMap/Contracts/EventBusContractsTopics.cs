/*
 * Internal event-bus topic name string, built from a dotted namespace prefix.
 */
namespace BRITEVEX.GrizzlyKingMap.Contracts {
    internal static class EventBusContractsTopics {
        public const string SMChipsProgressBarTopic = "BRITEVEX.ChipsProgressBar";
    }
}
