/*
 * Holds the upper-case string names for the small, medium and large league points reward sizes.
 */
namespace BRITEVEX.Clans.Arena.League.Model
{
    public static class LeaguePointsRewardSizeName
    {
        public const string Small = "SMALL";
        public const string Medium = "MEDIUM";
        public const string Large = "LARGE";
    }
}
