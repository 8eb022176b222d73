// The program's own machine feature common code (BRITEVEX.FeatureMachineCommon), written from its callers (125/TrophyMachine).

namespace BRITEVEX.FeatureMachineCommon.Common.Service.Dto
{
    public class ReelResultDto
    {
        /// <summary>The strip index shown on the reel's first row.</summary>
        public int stopPosition;
    }
}
