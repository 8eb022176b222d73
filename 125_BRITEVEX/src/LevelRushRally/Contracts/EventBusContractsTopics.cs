/*
 * Holds the event bus topic name; with no access modifier the static class is internal.
 */
namespace BRITEVEX.LevelRushRally.Contracts
{
    static class EventBusContractsTopics
    {
        public const string SMLevelRushRallyTopic = "BRITEVEX.LevelRushRally";
    }
}
