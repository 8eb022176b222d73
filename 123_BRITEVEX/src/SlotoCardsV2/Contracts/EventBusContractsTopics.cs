/*
 * Holds five const topic strings that share one dotted prefix; changing a value changes the topic
 * that every user of that constant addresses.
 */
namespace BRITEVEX.SlotoCardsV2.Contracts
{
    internal static class EventBusContractsTopics
    {
        public const string SMClansTopic = "BRITEVEX.Clans";
        public const string SMWallTopic = "BRITEVEX.Wall";
        public const string SMSlotoCardsV2Topic = "BRITEVEX.SlotoCardsV2";
        public const string SMSlotoCardsTopic = "BRITEVEX.SlotoCards";
        public const string SMShinyWandTopic = "BRITEVEX.ShinyWand";
    }
}
