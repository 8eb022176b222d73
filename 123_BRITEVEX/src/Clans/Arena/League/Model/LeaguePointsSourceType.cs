/*
 * Holds league points source type strings: an unknown value and SPIN.
 */
namespace BRITEVEX.Clans.Arena.League.Model
{
    public static class LeaguePointsSourceType
    {
        public const string Unknown = "";
        public const string Spin = "SPIN";
    }
}
