/*
 * Internal event-bus topic name string, built from a dotted namespace prefix.
 */
namespace BRITEVEX.FeatureOffer.Contracts {
    internal static class EventBusContractsTopics {
        public const string SMCasinoGuardTopic = "BRITEVEX.CasinoGuard";
    }
}
