/*
 * Reads the inner circle trigger ids for a chase from a cached dynamic asset. It returns an empty
 * array when the feature is unavailable, the asset is missing or the asset lists no triggers.
 */
using Core.Utils;
using Linq.Extras;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.StaticAssetsLoadingSettings;
using BRITEVEX.XHunt.Common.Service.Dto;

namespace BRITEVEX.XHunt.Common.Command
{
    public class XHuntGetInnerCircleTriggerIdsCommand : IXHuntGetInnerCircleTriggerIdsCommand
    {
        private const string AssetName = "ic_triggers";

        private readonly IInnerCircleAvailableSettings _innerCircleAvailableSettings;
        private readonly IDynamicAssetsService _dynamicAssetsService;

        public XHuntGetInnerCircleTriggerIdsCommand(
            IInnerCircleAvailableSettings innerCircleAvailableSettings, IDynamicAssetsService dynamicAssetsService)
        {
            _innerCircleAvailableSettings = innerCircleAvailableSettings;
            _dynamicAssetsService = dynamicAssetsService;
        }

        public async Task<string[]> Execute(string assetKey, CancellationToken token)
        {
            // When inner circle is not available, the asset is never requested.
            if (_innerCircleAvailableSettings.IsAvailable)
            {
                // The asset is looked up by its fixed name inside the single asset key passed in,
                // using the cache where possible.
                XHuntTriggersInnerCircleDto dto = 
                    await _dynamicAssetsService.GetAssetWithCache<XHuntTriggersInnerCircleDto>(new[] {assetKey}, AssetName, token);

                if (dto != null && !dto.triggers.IsNullOrEmpty())
                    return dto.triggers.Select(t => t.triggerId).ToArray();
            }

            // An empty array, never null, so callers can enumerate the result directly.
            return Array<string>.Empty;
        }
    }
}
