/*
 * Event bus topic names for the wall, clans tournaments and clans; senders and listeners must use
 * identical strings.
 */
namespace BRITEVEX.Wall.Contracts
{
    internal static class EventBusContractsTopics
    {
        public const string SMWallTopic = "BRITEVEX.Wall";
        public const string SMClansTournamentsTopic = "BRITEVEX.ClansTournaments";
        public const string SMClansTopic = "BRITEVEX.Clans";
    }
}
