/*
 * Serves the spin outcome kept in game state storage to the animation presenter. The prize list
 * and the per-reel icon results are returned straight from the storage's properties without
 * further processing.
 */
using System.Collections.Generic;
using BRITEVEX.FeatureMachineCommon.Common.Model.Models;
using BRITEVEX.AceMachine.Common.Storage;

namespace BRITEVEX.AceMachine.Game.Interactor
{
  internal class AceMachineAnimationInteractor : IAceMachineAnimationInteractor
  {
    private readonly IGameStateStorage _storage;

    public AceMachineAnimationInteractor(IGameStateStorage storage)
    {
      _storage = storage;
    }
    
    public IReadOnlyList<PrizeModel> GetWin()
    {
      return _storage.Prizes;
    }

    public IReadOnlyList<ReelResultModel> GetReelResult()
    {
      return _storage.ReelResults;
    }
  }
}
