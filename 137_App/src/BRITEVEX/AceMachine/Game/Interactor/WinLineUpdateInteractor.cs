// The program's own ace machine code (125/AceMachine), written from its callers and its contracts in 125/AceMachine.
using System.Linq;
using Monosyne.Sprite;
using SF.Common.Model;
using BRITEVEX.AceMachine.Common.Storage;
using BRITEVEX.FeatureMachineCommon.Common.Model.Models;

namespace BRITEVEX.AceMachine.Game.Interactor
{
    /// <summary>The prize of the last spin's win line and its icon; a spin that won nothing gives a prize of nothing.</summary>
    internal class WinLineUpdateInteractor : IWinLineUpdateInteractor
    {
        private readonly IGameStateStorage _stateStorage;
        private readonly IDynamicAssetsStorage _assetsStorage;

        public WinLineUpdateInteractor(IGameStateStorage stateStorage, IDynamicAssetsStorage assetsStorage)
        {
            _stateStorage = stateStorage;
            _assetsStorage = assetsStorage;
        }

        public PrizeModel GetPrizeModel() =>
            _stateStorage.Prizes?.FirstOrDefault() ?? new PrizeModel(null, 0, 0, SkuId.Unknown, 0, 0);

        public SpriteFrameSheet GetWinIcon() => _assetsStorage.GetIcon(GetPrizeModel().ImageName);
    }
}
