/*
 * Holds mascot challenge state strings; the prefixes 1_ to 3_ make the three phases sort in order
 * as strings.
 */
namespace BRITEVEX.Clans.Arena.Model
{
    public static class MascotChallengeState
    {
        public const string Off = "Off";
        public const string BeforeStart = "1_BeforeStart";
        public const string Progress = "2_Progress";
        public const string ByeBye = "3_ByeBye";
    }
}
