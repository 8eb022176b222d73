// The program's own machine feature common code (BRITEVEX.FeatureMachineCommon), written from its callers (125/TrophyMachine).
using System.Collections.Generic;

namespace BRITEVEX.FeatureMachineCommon.Common.Model.Models
{
    public class MachineModel
    {
        public MachineModel(IReadOnlyList<ReelModel> reels, int multiSpinLimit)
        {
            Reels = reels;
            MultiSpinLimit = multiSpinLimit;
        }

        public IReadOnlyList<ReelModel> Reels { get; }
        public int MultiSpinLimit { get; }
    }
}
