// The program's own machine feature common code (BRITEVEX.FeatureMachineCommon), written from its callers (125/TrophyMachine).
using System.Collections.Generic;
using BRITEVEX.FeatureMachineCommon.Common.Model.Models;

namespace BRITEVEX.FeatureMachineCommon.Common.Model.ModelBuilders
{
    public interface IWinLinesModelBuilder
    {
        /// <summary>The won lines of the prizes, with the icons the reels show along each.</summary>
        IReadOnlyList<WinLineModel> Build(IReadOnlyList<PrizeModel> prizes, IReadOnlyList<ReelResultModel> reelResults, MachineModel machine);
    }
}
