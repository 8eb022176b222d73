/*
 * Builds the wall trade item info for the doors game from three async sources. These are an icon
 * URL asset, an ask-text asset, and the player's doors pick-game progress. The progress request is
 * cached as a task keyed by a cache token, so repeated calls with the same token share one
 * request. A new token drops the cache. The icon and text lookups run on every call. Missing
 * values are replaced with empty strings or the empty progress model, so the method still returns
 * a model.
 */
using System;
using System.Threading.Tasks;
using BRITEVEX.DynamicAssets.API;
using JetBrains.Annotations;
using BRITEVEX.DoorsGame.WallTrade.Model;
using BRITEVEX.PickGame.API.Enum;
using BRITEVEX.PickGame.API.Model;
using BRITEVEX.PickGame.API.Service;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Wall.API.WallTrade;
using BRITEVEX.Wall.API.Models;
using XLog;

namespace BRITEVEX.DoorsGame.WallTrade.Provider
{
    [UsedImplicitly]
    public class DoorsGameWallTradeItemInfoProvider : IWallTradeItemInfoProvider
    {
        #region IWallTradeFeatureProvider
        public GameFeature Feature => GameFeature.DoorsGame;
        #endregion

        private static readonly Logger Log = LogManager.Default.GetLogger("DoorsGameWallTradeItemInfoProvider");

        private readonly IDynamicAssetsService _dynamicAssetsService;
        private readonly IPickGameProgressService _pickGameProgressService;

        /// <summary>
        /// Starts at 0; a call with a different token clears the cache before the progress task is
        /// fetched.
        /// </summary>
        private long _lastCacheToken;
        /// <summary>
        /// Holds the task itself rather than its result, so concurrent callers with the same token
        /// await the same in-flight request.
        /// </summary>
        private Task<PickGameProgressInfoModel> _cache;
        
        /// <summary>
        /// One instance is reused across all GetInfo calls, so every model returned earlier also
        /// sees the amount set by the latest call.
        /// </summary>
        private readonly WallTradeTrainTicketAmountModel _trainTicketAmountModel;

        public DoorsGameWallTradeItemInfoProvider(IDynamicAssetsService dynamicAssetsService,
            IPickGameProgressService pickGameProgressService)
        {
            _dynamicAssetsService = dynamicAssetsService;
            _pickGameProgressService = pickGameProgressService;
            _trainTicketAmountModel = new WallTradeTrainTicketAmountModel(0);
        }

        /// <summary>
        /// The asset tasks start before the cache check, so they run in parallel with the progress
        /// request; itemId and itemGroupId are not used.
        /// </summary>
        public async Task<IWallTradeItemInfoModel> GetInfo(int itemId, int itemGroupId, long cacheToken)
        {
            var getFeatureIconImageUrlTask = GetFeatureIconImageUrl();
            var getItemAskTextTask = GetItemAskText();

            // Example: tokens 5, 5, 6 reuse one progress request for the first two calls, then
            // clear and request again for the third.
            if (_lastCacheToken != cacheToken)
            {
                ClearCache(cacheToken);
            }
            
            var getProgressInfoTask = GetProgressInfoTask();

            // WhenAll rethrows if any of the three tasks fails, so a failed asset or progress
            // fetch ends this call with an exception.
            await Task.WhenAll(getFeatureIconImageUrlTask, getItemAskTextTask, getProgressInfoTask);

            var progressInfoModel = getProgressInfoTask.Result ?? PickGameProgressInfoModel.Empty;

            if (progressInfoModel == PickGameProgressInfoModel.Empty)
            {
                Log.Warn($"{nameof(DoorsGameWallTradeItemInfoProvider)} : PickGameProgressInfoModel is null or empty");
            }
                        
            // Negative ExtraPicksAmount values are clamped, so -3 becomes 0 and 4 stays 4.
            _trainTicketAmountModel.SetAmount(progressInfoModel.ExtraPicksAmount >= 0 ? progressInfoModel.ExtraPicksAmount : 0);
            return new WallTradeItemInfoModel(getItemAskTextTask.Result ?? string.Empty,
                _trainTicketAmountModel,
                new API.Model.DoorsGameWallTradeIconModel(getFeatureIconImageUrlTask.Result ?? string.Empty));
        }

        /// <summary>
        /// Returns the media URL, or an empty string with an error log when the asset is null or
        /// empty.
        /// </summary>
        private async Task<string> GetFeatureIconImageUrl()
        {
            var url = await _dynamicAssetsService.GetMediaUrlAssetWithCache("doors_game_wall_trade",
                "WallMessageIconImageUrl");
            if (string.IsNullOrEmpty(url))
            {
                Log.Error($"Clan wall trade: " +
                    $"Assets service for AssetsId = doors_game_wall_trade " +
                    $"assetName = WallMessageIconImageUrl return null.");
                return string.Empty;
            }

            return url;
        }
        
        /// <summary>
        /// Returns the ask text, or an empty string with an error log when the asset is null or
        /// empty.
        /// </summary>
        private async Task<string> GetItemAskText()
        {
            var text = await _dynamicAssetsService.GetTextAssetWithCache("doors_game_wall_trade",
                "WallMessageAskText");
            if (string.IsNullOrEmpty(text))
            {
                Log.Error($"Clan wall trade: " +
                    $"Assets service for AssetsId = doors_game_wall_trade " +
                    $"assetName = WallMessageAskText return null.");
                return string.Empty;
            }

            return text;
        }

        /// <summary>
        /// A faulted cached task is not reused, so a failed progress request is retried on the next
        /// call even with the same token.
        /// </summary>
        private Task<PickGameProgressInfoModel> GetProgressInfoTask()
        {
            if (_cache != null && !_cache.IsFaulted)
            {
                return _cache;
            }
            var task = _pickGameProgressService.GetPickGameProgressInfo(PickGameType.DoorsGame);

            _cache = task;
            
            return task;
        }

        private void ClearCache(long cacheToken)
        {
            _lastCacheToken = cacheToken;
            _cache = null;
        }
    }
}
