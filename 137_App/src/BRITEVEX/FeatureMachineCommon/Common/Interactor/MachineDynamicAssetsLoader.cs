// The program's own machine feature common code (BRITEVEX.FeatureMachineCommon), written from its callers (125/TrophyMachine, 125/AceMachine).
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.FeatureMachineCommon.Common.Service.Services;

namespace BRITEVEX.FeatureMachineCommon.Common.Interactor
{
    /// <summary>Loads the reel icons, their win icons, the generic coin prize icon and the info pages.</summary>
    public class MachineDynamicAssetsLoader : IMachineDynamicAssetsLoader, BRITEVEX.AceMachine.Common.Interactor.IAceMachineDynamicAssetsLoader
    {
        private readonly IMachineDynamicAssetsService _assetsService;
        private readonly IMachineConfig _config;

        public MachineDynamicAssetsLoader(IMachineDynamicAssetsService assetsService, IMachineConfig config)
        {
            _assetsService = assetsService;
            _config = config;
        }

        public Task<Dictionary<string, Stream>> LoadDynamicAssets(IEnumerable<string> reelIconNames, CancellationToken stopToken)
        {
            var icons = reelIconNames.ToList();
            var names = icons
                .Concat(icons.Concat(new[] { _config.GenericCoinPrizeIconName, _config.GoldCardIconName })
                    .Select(icon => string.Format(_config.WinIconAssetNameFormat, icon)))
                .Concat(Enumerable.Range(1, _config.InfoPageCount).Select(page => string.Format(_config.InfoPageAssetNameFormat, page)));
            return _assetsService.LoadDynamicAssets<Stream>(names, stopToken);
        }
    }
}
