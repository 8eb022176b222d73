/*
 * Internal topic names for the pet book, the in-game store and heroes, each with the prefix
 * "BRITEVEX.".
 */
namespace BRITEVEX.PetBook.Contracts
{
    internal static class EventBusContractsTopics
    {
        public const string SMPetBookTopic = "BRITEVEX.PetBook";
        public const string SMInGameStoreTopic = "BRITEVEX.InGameStore";
        public const string SMSlotoHeroesTopic = "BRITEVEX.SlotoHeroes";
    }
}
