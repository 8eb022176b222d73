/*
 * String constants naming the challenge states: Off, plus three phases numbered one to three by
 * prefix.
 */
namespace BRITEVEX.ClansMascot.Common.Model
{
    public class MascotChallengeState
    {
        public const string Off = "Off";
        public const string BeforeStart = "1_BeforeStart";
        public const string Progress = "2_Progress";
        public const string ByeBye = "3_ByeBye";
    }
}
