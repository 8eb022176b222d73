/*
 * Declares two getters, which return read-only lists of prize models and of reel result models.
 */
using System.Collections.Generic;
using BRITEVEX.FeatureMachineCommon.Common.Model.Models;

namespace BRITEVEX.AceMachine.Game.Interactor
{
    internal interface IAceMachineAnimationInteractor
    {
        IReadOnlyList<PrizeModel> GetWin();
        IReadOnlyList<ReelResultModel> GetReelResult();
    }
}
