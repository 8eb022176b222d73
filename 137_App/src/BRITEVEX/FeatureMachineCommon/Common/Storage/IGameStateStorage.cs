// The program's own machine feature common code (BRITEVEX.FeatureMachineCommon), written from its callers (125/TrophyMachine).
using System.Collections.Generic;
using BRITEVEX.FeatureMachineCommon.Common.Model.Models;

namespace BRITEVEX.FeatureMachineCommon.Common.Storage
{
    /// <summary>The machine's state as the server last gave it, and the last spin's reels and prizes.</summary>
    public interface IGameStateStorage
    {
        MachineModel MachineState { get; }
        UserModel UserState { get; }
        IReadOnlyList<ReelResultModel> ReelResults { get; }
        IReadOnlyList<PrizeModel> Prizes { get; }
    }
}
