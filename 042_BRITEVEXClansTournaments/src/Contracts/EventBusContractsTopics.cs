/*
 * Holds the two event bus topic names, one for clans tournaments and one for clans, visible only
 * inside this assembly.
 */
namespace BRITEVEX.ClansTournaments.Contracts
{
    internal static class EventBusContractsTopics
    {
        public const string SMClansTournamentsTopic = "BRITEVEX.ClansTournaments";
        public const string SMClansTopic = "BRITEVEX.Clans";
    }
}
