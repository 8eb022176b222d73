/*
 * Holds one internal string constant naming an event bus topic.
 */
namespace BRITEVEX.AdventuresJackpot.Contracts
{
    internal static class EventBusContractsTopics
    {
        public const string SMAdventuresTopic = "BRITEVEX.Adventures";

    }
}
