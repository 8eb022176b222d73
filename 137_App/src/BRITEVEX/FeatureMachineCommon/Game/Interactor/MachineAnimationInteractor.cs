// The program's own machine feature common code (BRITEVEX.FeatureMachineCommon), written from its callers (125/TrophyMachine).
using System.Collections.Generic;
using BRITEVEX.FeatureMachineCommon.Common.Model.Models;
using BRITEVEX.FeatureMachineCommon.Common.Model.ModelBuilders;
using BRITEVEX.FeatureMachineCommon.Common.Storage;

namespace BRITEVEX.FeatureMachineCommon.Game.Interactor
{
    public class MachineAnimationInteractor : IMachineAnimationInteractor
    {
        private readonly IGameStateStorage _stateStorage;
        private readonly IWinLinesModelBuilder _winLinesModelBuilder;

        public MachineAnimationInteractor(IGameStateStorage stateStorage, IWinLinesModelBuilder winLinesModelBuilder)
        {
            _stateStorage = stateStorage;
            _winLinesModelBuilder = winLinesModelBuilder;
        }

        /// <summary>
        /// Hands back the storage's prize list for the last spin as it stands.
        /// </summary>
        public IReadOnlyList<PrizeModel> GetWin() => _stateStorage.Prizes;

        /// <summary>
        /// The prizes, reel results and machine state all come from the same storage, so the lines
        /// built match the last stored spin.
        /// </summary>
        public IReadOnlyList<WinLineModel> GetWinLineModels() =>
            _winLinesModelBuilder.Build(_stateStorage.Prizes, _stateStorage.ReelResults, _stateStorage.MachineState);
    }
}
