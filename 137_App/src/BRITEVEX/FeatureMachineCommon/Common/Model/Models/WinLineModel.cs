// The program's own machine feature common code (BRITEVEX.FeatureMachineCommon), written from its callers (125/TrophyMachine).
using System.Collections.Generic;

namespace BRITEVEX.FeatureMachineCommon.Common.Model.Models
{
    /// <summary>A won line: its id and the icons along it.</summary>
    public class WinLineModel
    {
        public WinLineModel(int winLineId, IReadOnlyList<ReelResultModel> reelResultModels)
        {
            WinLineId = winLineId;
            ReelResultModels = reelResultModels;
        }

        public int WinLineId { get; }
        public IReadOnlyList<ReelResultModel> ReelResultModels { get; }
    }
}
