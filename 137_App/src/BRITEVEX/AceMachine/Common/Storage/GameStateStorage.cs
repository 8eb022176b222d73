// The program's own ace machine code (125/AceMachine), written from its callers and its contracts in 125/AceMachine.
using System.Collections.Generic;
using BRITEVEX.FeatureMachineCommon.Common.Model.Models;

namespace BRITEVEX.AceMachine.Common.Storage
{
    /// <summary>The album machine's state and the last spin's reels and prizes; no spin yet: none (null), which the
    /// animation presenter shows as idle.</summary>
    internal class GameStateStorage : IGameStateStorageMutable, FeatureMachineCommon.Common.Storage.IGameStateStorageMutable
    {
        public MachineModel MachineState { get; private set; }
        public UserModel UserState { get; private set; }
        public IReadOnlyList<ReelResultModel> ReelResults { get; private set; }
        public IReadOnlyList<PrizeModel> Prizes { get; private set; }

        public void UpdateMachineState(MachineModel machineModel) => MachineState = machineModel;
        public void UpdateUserState(UserModel userModel) => UserState = userModel;
        public void UpdateReelResult(IReadOnlyList<ReelResultModel> reelResultModels) => ReelResults = reelResultModels;
        public void UpdatePrizeResult(IReadOnlyList<PrizeModel> prizeModels) => Prizes = prizeModels;
    }
}
