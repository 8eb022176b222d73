// The program's own machine feature common code (BRITEVEX.FeatureMachineCommon), written from its callers (125/TrophyMachine).

namespace BRITEVEX.FeatureMachineCommon.Common.Service.Dto
{
    public class ReelStateDto
    {
        /// <summary>The reel strip's icon names, in order.</summary>
        public string[] items;
    }
}
