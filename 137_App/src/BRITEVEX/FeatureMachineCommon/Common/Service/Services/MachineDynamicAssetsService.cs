// The program's own machine feature common code (BRITEVEX.FeatureMachineCommon), written from its callers (125/TrophyMachine, 125/AceMachine).
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.FeatureMachineCommon.Common.Interactor;

namespace BRITEVEX.FeatureMachineCommon.Common.Service.Services
{
    /// <summary>The machine's assets from its dynamic assets pack (the config's asset id of the machine id).</summary>
    public class MachineDynamicAssetsService : IMachineDynamicAssetsService, BRITEVEX.AceMachine.Common.Service.Services.IAceMachineDynamicAssetsService
    {
        private readonly IDynamicAssetsService _assetsService;
        private readonly IMachineConfig _config;

        public MachineDynamicAssetsService(IDynamicAssetsService assetsService, IMachineConfig config)
        {
            _assetsService = assetsService;
            _config = config;
        }

        /// <summary>The assets of the names the pack holds (a name it lacks is left out).</summary>
        public async Task<Dictionary<string, T>> LoadDynamicAssets<T>(IEnumerable<string> assetNames, CancellationToken ct) where T : class
        {
            var assetIds = new[] { string.Format(_config.AssetIdNameFormat, _config.MachineId) };
            await _assetsService.UpdateAssetsCacheIfNeeded(assetIds);
            var names = assetNames.Distinct().ToList();
            var assets = await Task.WhenAll(names.Select(name => _assetsService.GetAssetWithCache<T>(assetIds, name, ct)));
            ct.ThrowIfCancellationRequested();
            var result = new Dictionary<string, T>();
            for (var i = 0; i < names.Count; i++)
            {
                if (assets[i] != null) result[names[i]] = assets[i];
            }
            return result;
        }
    }
}
