// The program's own machine feature common code (BRITEVEX.FeatureMachineCommon), written from its callers (125/TrophyMachine).
using System.Collections.Generic;
using BRITEVEX.FeatureMachineCommon.Common.Model.Models;

namespace BRITEVEX.FeatureMachineCommon.Common.Storage
{
    public interface IGameStateStorageMutable : IGameStateStorage
    {
        void UpdateMachineState(MachineModel machineModel);
        void UpdateUserState(UserModel userModel);
        void UpdateReelResult(IReadOnlyList<ReelResultModel> reelResultModels);
        void UpdatePrizeResult(IReadOnlyList<PrizeModel> prizeModels);
    }
}
