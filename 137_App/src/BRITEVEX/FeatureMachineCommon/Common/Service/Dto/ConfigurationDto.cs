// The program's own machine feature common code (BRITEVEX.FeatureMachineCommon), written from its callers (125/TrophyMachine).

namespace BRITEVEX.FeatureMachineCommon.Common.Service.Dto
{
    public class ConfigurationDto
    {
        /// <summary>The reels' strips, the first reel first.</summary>
        public ReelStateDto[] reels;

        /// <summary>Spins counted before a multiplier spin.</summary>
        public int multiSpinLimit;
    }
}
