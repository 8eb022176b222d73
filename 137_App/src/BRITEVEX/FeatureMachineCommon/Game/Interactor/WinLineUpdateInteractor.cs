// The program's own machine feature common code (BRITEVEX.FeatureMachineCommon), written from its callers (125/TrophyMachine).
using System.Collections.Generic;
using System.Linq;
using Monosyne.Sprite;
using BRITEVEX.FeatureMachineCommon.Common.Model.Models;
using BRITEVEX.FeatureMachineCommon.Common.Storage;

namespace BRITEVEX.FeatureMachineCommon.Game.Interactor
{
    public class WinLineUpdateInteractor : IWinLineUpdateInteractor
    {
        private readonly IGameStateStorage _stateStorage;
        private readonly IDynamicAssetsStorage _assetsStorage;

        public WinLineUpdateInteractor(IGameStateStorage stateStorage, IDynamicAssetsStorage assetsStorage)
        {
            _stateStorage = stateStorage;
            _assetsStorage = assetsStorage;
        }

        /// <summary>
        /// Falls back to 0 while no machine state has been loaded.
        /// </summary>
        public int MultiSpinLimit => _stateStorage.MachineState?.MultiSpinLimit ?? 0;

        public IReadOnlyList<PrizeModel> GetAllPrizeModels() => _stateStorage.Prizes;

        /// <summary>
        /// Takes the first prize whose WinLineId matches. If no prize matches, the image name
        /// passed on is null, and the result is whatever GetIcon gives for null.
        /// </summary>
        public SpriteFrameSheet GetWinIcon(int winLineId) =>
            _assetsStorage.GetIcon(_stateStorage.Prizes.FirstOrDefault(p => p.WinLineId == winLineId)?.ImageName);
    }
}
