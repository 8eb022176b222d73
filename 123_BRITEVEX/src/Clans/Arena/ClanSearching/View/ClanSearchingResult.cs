/*
 * Names the two possible clan search results, Empty and Full.
 */
namespace BRITEVEX.Clans.Arena.ClanSearching.View
{
    public enum ClanSearchingResult
    {
        Empty,
        Full
    }
}
