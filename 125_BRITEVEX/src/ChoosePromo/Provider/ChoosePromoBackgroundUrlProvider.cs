/*
 * Resolves the background URL for a poll config. A null config, or a config with no assetId and no
 * data.background, yields an empty string. Without an assetId it falls back to the URL in
 * data.background. With an assetId it fetches the cached text asset named background from the
 * dynamic assets service. Cancellation during that fetch, or an empty asset, also yields an empty
 * string, so empty is the only failure value callers see.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.ChoosePromo.API.Dto;
using BRITEVEX.DynamicAssets.API;
using XLog;

namespace BRITEVEX.ChoosePromo.Provider
{
    public class ChoosePromoBackgroundUrlProvider : IChoosePromoBackgroundUrlProvider
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("ChoosePromoBackgroundUrlProvider");
        private readonly IDynamicAssetsService _assetsService;

        public ChoosePromoBackgroundUrlProvider(IDynamicAssetsService assetsService)
        {
            _assetsService = assetsService;
        }

        public async Task<string> ProvideUrl(PollConfigDto dto, CancellationToken stopToken)
        {
            if (dto == null)
            {
                Log.Info("PollConfigDto == null. Returning empty background url.");
                return string.Empty;
            }

            if (string.IsNullOrEmpty(dto.assetId))
            {
                if (dto.data == null || string.IsNullOrEmpty(dto.data.background))
                {
                    Log.Info("Background data are missed. Returning empty background url.");
                    return string.Empty;
                }
                    
                Log.Info("dto.assetId IsNullOrEmpty. Using old flow with url in config. Check promo configuration!");
                return dto.data.background;
            }

            var background = await _assetsService.GetTextAssetWithCache(dto.assetId, "background", stopToken);
            // Checked after the await, so a fetch cancelled mid-way returns empty rather than any
            // text it produced.
            if (stopToken.IsCancellationRequested)
            {
                return string.Empty;
            }
                
            if (string.IsNullOrEmpty(background))
            {
                Log.Warn($"Can not get assets for assetId={dto.assetId}. AssetName:background");
                return string.Empty;
            }

            return background;
        }
    }
}
