/*
 * Builds a CasinoGuardAssetModel for one asset id from the dynamic assets service. Provide
 * refreshes the service cache for that id first. It then starts the image URL, sound URL and
 * dialog line lookups at once and awaits them together before building the model. Cancellation is
 * checked before the refresh, after it, and after the lookups.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.CasinoGuard.ChallengePopup.DynamicAsset.Model;
using BRITEVEX.DynamicAssets.API;

namespace BRITEVEX.CasinoGuard.ChallengePopup.DynamicAsset.Provider
{
    public class CasinoGuardAssetModelProvider : ICasinoGuardAssetModelProvider
    {
        private readonly IDynamicAssetsService _dynamicAssetsService;

        public CasinoGuardAssetModelProvider(IDynamicAssetsService dynamicAssetsService)
        {
            _dynamicAssetsService = dynamicAssetsService;
        }

        public async Task<CasinoGuardAssetModel> Provide(string assetId, CancellationToken cancellationToken)
        {
            cancellationToken.ThrowIfCancellationRequested();
            // The cache refresh comes before the cached reads so they see current data. It takes
            // no token, hence the cancellation checks on both sides.
            await _dynamicAssetsService.UpdateAssetsCache(assetId);
            cancellationToken.ThrowIfCancellationRequested();

            Task<string> getBackgroundImageUrlTask = GetBackgroundImageUrlTask(assetId, cancellationToken);
            Task<string> getBackgroundSoundUrlTask = GetBackgroundSoundUrlTask(assetId, cancellationToken);
            Task<string[]> getDialogLinesTask = GetDialogLinesTask(assetId, cancellationToken);

            // If any lookup fails, the await rethrows and no model is built.
            await Task.WhenAll(getBackgroundImageUrlTask, getBackgroundSoundUrlTask, getDialogLinesTask);
            cancellationToken.ThrowIfCancellationRequested();

            // All three tasks have finished here, so reading Result does not block.
            string backgroundImageUrl = getBackgroundImageUrlTask.Result;
            string backgroundSoundUrl = getBackgroundSoundUrlTask.Result;
            string[] dialogLines = getDialogLinesTask.Result;

            return new CasinoGuardAssetModel(backgroundImageUrl, backgroundSoundUrl, dialogLines);
        }

        private Task<string> GetBackgroundImageUrlTask(string assetKey, CancellationToken cancellationToken)
        {
            return _dynamicAssetsService.GetMediaUrlAssetWithCache(assetKey, "backgroundImageUrl", cancellationToken);
        }

        private Task<string> GetBackgroundSoundUrlTask(string assetKey, CancellationToken cancellationToken)
        {
            return _dynamicAssetsService.GetMediaUrlAssetWithCache(assetKey, "backgroundSoundUrl", cancellationToken);
        }

        private async Task<string[]> GetDialogLinesTask(string assetKey, CancellationToken cancellationToken)
        {
            // Reads the text assets whose names follow the dialogLine_ template.
            var textAssets = await _dynamicAssetsService
                .GetTextAssetsWithCacheByTemplateName(assetKey, "dialogLine_", cancellationToken, true);
            // Keys are dropped; lines keep the order in which the returned collection yields its
            // values.
            return textAssets.Values.ToArray();
        }
    }
}
