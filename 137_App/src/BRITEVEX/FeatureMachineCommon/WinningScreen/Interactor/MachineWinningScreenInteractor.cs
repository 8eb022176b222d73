// The program's own machine feature common code (BRITEVEX.FeatureMachineCommon), written from its callers (125/TrophyMachine).
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Monosyne.Sprite;
using SF.Common.Model;
using BRITEVEX.Boosters.API.Service;
using XLog;
using BRITEVEX.FeatureMachineCommon.Common.Model.Models;
using BRITEVEX.FeatureMachineCommon.Common.Storage;
using BRITEVEX.FeatureMachineCommon.Common.Storage.Session;

namespace BRITEVEX.FeatureMachineCommon.WinningScreen.Interactor
{
    public class MachineWinningScreenInteractor : IMachineWinningScreenInteractor
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(MachineWinningScreenInteractor));

        private readonly ISessionStatsStorage _sessionStats;
        private readonly IDynamicAssetsStorage _assetsStorage;
        private readonly IBoostersService _boostersService;

        public MachineWinningScreenInteractor(ISessionStatsStorage sessionStats, IDynamicAssetsStorage assetsStorage,
            IBoostersService boostersService)
        {
            _sessionStats = sessionStats;
            _assetsStorage = assetsStorage;
            _boostersService = boostersService;
        }

        public IEnumerable<PrizeModel> GetWonItems() => _sessionStats.Prizes;

        public SpriteFrameSheet GetSprite(string imageName) => _assetsStorage.GetIcon(imageName);

        /// <summary>
        /// Callers can't await an async void method, so it never reports back; errors end in the
        /// log below.
        /// </summary>
        public async void RefreshBoosters()
        {
            // Returns without a request when no prize has SkuId.Booster, which includes an empty
            // prize list.
            if (_sessionStats.Prizes.All(p => p.SkuId != SkuId.Booster)) return;
            try
            {
                // The result is discarded; the call is made only for its effect inside the
                // boosters service.
                await _boostersService.GetActiveBoosters(CancellationToken.None);
            }
            catch (System.Exception e)
            {
                // The failure is logged and not rethrown, since an exception escaping an async
                // void method would be raised on the synchronization context.
                Log.Error("The boosters could not be refreshed", e);
            }
        }
    }
}
