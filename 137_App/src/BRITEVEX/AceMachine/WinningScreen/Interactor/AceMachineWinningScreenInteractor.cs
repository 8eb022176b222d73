// The program's own ace machine code (125/AceMachine), written from its callers and its contracts in 125/AceMachine (after the trophy machine's, in 125/TrophyMachine).
using System.Collections.Generic;
using Monosyne.Sprite;
using BRITEVEX.AceMachine.Common.Storage;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.FeatureMachineCommon.Common.Model.Models;

namespace BRITEVEX.AceMachine.WinningScreen.Interactor
{
    /// <summary>What the player won since the machine opened, its icons, and the player's coins.</summary>
    internal class AceMachineWinningScreenInteractor : IAceMachineWinningScreenInteractor
    {
        private readonly ISessionStatsStorage _sessionStats;
        private readonly IDynamicAssetsStorage _assetsStorage;
        private readonly IBalanceProvider _balanceProvider;

        public AceMachineWinningScreenInteractor(ISessionStatsStorage sessionStats, IDynamicAssetsStorage assetsStorage,
            IBalanceProvider balanceProvider)
        {
            _sessionStats = sessionStats;
            _assetsStorage = assetsStorage;
            _balanceProvider = balanceProvider;
        }

        public double RealBalance => _balanceProvider.Balance.RealBalance;

        public IEnumerable<PrizeModel> GetWonItems() => _sessionStats.Prizes;

        public SpriteFrameSheet GetSprite(string imageName) => _assetsStorage.GetIcon(imageName);
    }
}
