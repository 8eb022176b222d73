/*
 * Event-bus topic names for the in-game store, held as compile-time constants visible only inside
 * this assembly.
 */
namespace BRITEVEX.InGameStore.Contracts {
    internal static class EventBusContractsTopics 
    {
        public const string SMLootBoxTopic = "BRITEVEX.LootBox";
        public const string SMPetBookTopic = "BRITEVEX.PetBook";
        public const string SMStoreTopic = "BRITEVEX.Store";
        public const string SMInGameStoreTopic = "BRITEVEX.InGameStore";
    }
}
