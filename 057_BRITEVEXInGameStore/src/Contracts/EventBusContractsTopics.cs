namespace BRITEVEX.InGameStore.Contracts {
    /// <summary>
    /// Topic names on the bus; each value must match the topic string used by the other side.
    /// </summary>
    internal static class EventBusContractsTopics 
    {
        public const string SMLootBoxTopic = "SM.LootBox";
        public const string SMPetBookTopic = "SM.PetBook";
        public const string SMStoreTopic = "SM.Store";
        public const string SMInGameStoreTopic = "SM.InGameStore";
    }
}
