/*
 * Holds the internal event bus topic names for the wall, clans and clan mascot, each with the
 * BRITEVEX prefix.
 */
namespace BRITEVEX.Clans.Arena.Contracts
{
    internal static class EventBusContractsTopics
    {
        public const string SMWallTopic = "BRITEVEX.Wall";
        public const string SMClansTopic = "BRITEVEX.Clans";
        public const string SMClansMascotTopic = "BRITEVEX.ClansMascot";
    }
}
