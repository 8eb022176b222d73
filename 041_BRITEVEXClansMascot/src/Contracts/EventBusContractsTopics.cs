namespace BRITEVEX.ClansMascot.Contracts
{
    /// <summary>
    /// Communication channels for feature using EventBus.
    /// </summary>
    
    
    internal static class EventBusContractsTopics
    {
        /// <summary>
        /// Topic strings must match the other features exactly, or messages are not delivered.
        /// </summary>
        public const string SMClansMascotTopic = "BRITEVEX.ClansMascot";
        public const string SMWallTopic = "BRITEVEX.Wall";
        public const string SMClansTopic = "BRITEVEX.Clans";
    }
}
