// The program's own machine feature common code (BRITEVEX.FeatureMachineCommon), written from its callers (125/TrophyMachine).
using System.Collections.Generic;
using BRITEVEX.FeatureMachineCommon.Common.Model.Models;

namespace BRITEVEX.FeatureMachineCommon.Common.Storage
{
    /// <summary>
    /// Holds the latest state and spin models; writers use the Update methods, readers the
    /// read-only interface.
    /// </summary>
    public class GameStateStorage : IGameStateStorageMutable
    {
        /// <summary>
        /// MachineState and UserState stay null until first updated, and updating them with null
        /// stores null.
        /// </summary>
        public MachineModel MachineState { get; private set; }
        public UserModel UserState { get; private set; }
        public IReadOnlyList<ReelResultModel> ReelResults { get; private set; } = new List<ReelResultModel>();
        public IReadOnlyList<PrizeModel> Prizes { get; private set; } = new List<PrizeModel>();

        public void UpdateMachineState(MachineModel machineModel) => MachineState = machineModel;
        public void UpdateUserState(UserModel userModel) => UserState = userModel;
        /// <summary>
        /// A null list is replaced by an empty one, so ReelResults and Prizes, empty at start, are
        /// never null.
        /// </summary>
        public void UpdateReelResult(IReadOnlyList<ReelResultModel> reelResultModels) => ReelResults = reelResultModels ?? new List<ReelResultModel>();
        public void UpdatePrizeResult(IReadOnlyList<PrizeModel> prizeModels) => Prizes = prizeModels ?? new List<PrizeModel>();
    }
}
