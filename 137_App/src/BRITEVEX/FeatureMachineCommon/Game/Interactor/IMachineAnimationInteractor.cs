// The program's own machine feature common code (BRITEVEX.FeatureMachineCommon), written from its callers (125/TrophyMachine).
using System.Collections.Generic;
using BRITEVEX.FeatureMachineCommon.Common.Model.Models;

namespace BRITEVEX.FeatureMachineCommon.Game.Interactor
{
    public interface IMachineAnimationInteractor
    {
        IReadOnlyList<PrizeModel> GetWin();
        IReadOnlyList<WinLineModel> GetWinLineModels();
    }
}
