/*
 * Lists league points reward sizes: small, medium and large.
 */
namespace BRITEVEX.Clans.Arena.League.Model
{
    public enum LeaguePointsRewardSize
    {
        Small,
        Medium,
        Large
    }
}
