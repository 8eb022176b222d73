namespace BRITEVEX.SlotoCardsV2.Contracts
{
    internal static class EventBusContractsTopics
    {
        /// <summary>
        /// Topic names on the event bus; each must match the value used by whoever publishes and
        /// subscribes.
        /// </summary>
        public const string SMClansTopic = "SM.Clans";
        public const string SMWallTopic = "SM.Wall";
        public const string SMSlotoCardsV2Topic = "SM.SlotoCardsV2";
        public const string SMSlotoCardsTopic = "SM.SlotoCards";
        public const string SMShinyWandTopic = "SM.ShinyWand";
    }
}
