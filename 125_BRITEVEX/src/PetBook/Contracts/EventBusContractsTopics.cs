namespace BRITEVEX.PetBook.Contracts
{
    /// <summary>
    /// Event bus topics the pet book uses.
    /// </summary>
    internal static class EventBusContractsTopics
    {
        public const string SMPetBookTopic = "SM.PetBook";
        public const string SMInGameStoreTopic = "SM.InGameStore";
        public const string SMSlotoHeroesTopic = "SM.SlotoHeroes";
    }
}
