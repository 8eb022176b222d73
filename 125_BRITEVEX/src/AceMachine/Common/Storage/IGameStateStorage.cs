/*
 * Splits game state storage into two sides: a read side that holds the machine, user, reel result
 * and prize models, and a write side.
 */
using System.Collections.Generic;
using BRITEVEX.FeatureMachineCommon.Common.Model.Models;

namespace BRITEVEX.AceMachine.Common.Storage
{
    internal interface IGameStateStorage
    {
        MachineModel MachineState { get; }
        UserModel UserState { get; }
        IReadOnlyList<ReelResultModel> ReelResults { get; }
        IReadOnlyList<PrizeModel> Prizes { get; }
    }

    /// <summary>
    /// Extends the read interface, so one object serves both readers and writers, and adds one
    /// update method for each of the four read properties, with matching types.
    /// </summary>
    internal interface IGameStateStorageMutable : IGameStateStorage
    {
        void UpdateMachineState(MachineModel machineModel);
        void UpdateUserState(UserModel userModel);
        void UpdateReelResult(IReadOnlyList<ReelResultModel> reelResultModels);
        void UpdatePrizeResult(IReadOnlyList<PrizeModel> prizeModels);
    }
}
