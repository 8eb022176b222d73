/*
 * Enumerates tournament states. Unknown is zero, so a default or unset value reads as Unknown.
 */
namespace BRITEVEX.ClansTournaments.Common.Model
{
    public enum ClansTournamentState
    {
        Unknown = 0,
        Active = 1,
        Ended = 2,
        RewardReadyToCollect = 3
    }
}
