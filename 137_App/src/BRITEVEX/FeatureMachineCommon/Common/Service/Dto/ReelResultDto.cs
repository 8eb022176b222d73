// The program's own machine feature common code (BRITEVEX.FeatureMachineCommon), written from its callers (125/TrophyMachine).

namespace BRITEVEX.FeatureMachineCommon.Common.Service.Dto
{
    public class ReelResultDto
    {
        /// <summary>The strip index shown on the reel's first row.</summary>
        public int stopPosition;

        /// <summary>The icon the reel stops on (the ace machine's one win row; guessed, as the ace machine's reel result
        /// model carries it and its builder is given the reel's result alone).</summary>
        public string iconId;
    }
}
