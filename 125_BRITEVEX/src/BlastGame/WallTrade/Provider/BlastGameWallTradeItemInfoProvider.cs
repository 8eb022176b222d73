/*
 * Gathers what a wall trade entry needs for Blast Game extra picks: the ask text and icon URL from
 * dynamic assets, and the player's extra pick count from the pick game progress service. GetInfo
 * starts all three fetches, waits for them together and packs the results into one
 * WallTradeItemInfoModel. The progress request is kept as a task and reused across calls until the
 * caller passes a different cache token or the task faults. Every returned model shares one amount
 * object, so updating it changes the count seen through all of them.
 */
using Monosyne;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.PickGame.API.Enum;
using BRITEVEX.PickGame.API.Service;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Wall.API.Models;
using BRITEVEX.Wall.API.WallTrade;
using BRITEVEX.BlastGame.API.Model;
using System;
using System.Threading.Tasks;
using XLog;
using BRITEVEX.BlastGame.WallTrade.Model;
using BRITEVEX.PickGame.API.Model;

namespace BRITEVEX.BlastGame.WallTrade.Provider
{
    public class BlastGameWallTradeItemInfoProvider : IWallTradeItemInfoProvider, IWallTradeFeatureProvider
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(BlastGameWallTradeItemInfoProvider));
        
        private readonly IDynamicAssetsService _dynamicAssetsService;        
        private readonly IPickGameProgressService _pickGameProgressService;    
        /// <summary>
        /// Token of the last GetInfo call that reset the cache; it starts at 0, so the first
        /// non-zero token clears a cache that is already empty.
        /// </summary>
        private long _lastCacheToken;
        private Task<PickGameProgressInfoModel> _cache;
        
        /// <summary>
        /// A single instance whose amount is overwritten by each GetInfo call.
        /// </summary>
        private readonly WallTradeBlastExtraPickAmountModel _extraPickAmountModel;
        
        public GameFeature Feature => GameFeature.BlastGame;

        public BlastGameWallTradeItemInfoProvider(
            IDynamicAssetsService dynamicAssetsService,            
            IPickGameProgressService pickGameProgressService)
        {
            _dynamicAssetsService = dynamicAssetsService;
            _pickGameProgressService = pickGameProgressService;
            
            _extraPickAmountModel = new WallTradeBlastExtraPickAmountModel(0);
        }
                 
        public async Task<IWallTradeItemInfoModel> GetInfo(int itemId, int itemGroupId, long cacheToken)
        {
            var getFeatureIconImageUrlTask = GetFeatureIconImageUrl();
            var getItemAskTextTask = GetItemAskText();

            // The asset fetches are already running and are not affected; only the progress task
            // is dropped. With tokens 5, 5, 6, the second call reuses the first request and the
            // third starts a new one.
            if (_lastCacheToken != cacheToken)
            {
                ClearCache(cacheToken);
            }

            var getProgressInfoTask = GetProgressInfoTask();

            await Task.WhenAll(
                getFeatureIconImageUrlTask,
                getItemAskTextTask,
                getProgressInfoTask);
                        
            // A null result is replaced by Empty, so the amount read below never dereferences
            // null.
            var model = getProgressInfoTask.Result ?? PickGameProgressInfoModel.Empty;
            if (model == PickGameProgressInfoModel.Empty)
            {
                Log.Warn("BlastGameWallTradeItemInfoProvider : PickGameProgressInfoModel is null or empty");
            }
                        
            // Negative counts are clamped to zero, so -3 stores 0 while 4 stores 4.
            _extraPickAmountModel.SetAmount(model.ExtraPicksAmount >= 0 ? model.ExtraPicksAmount : 0);
                        
            return new WallTradeItemInfoModel(
                getItemAskTextTask.Result ?? string.Empty,            
                _extraPickAmountModel,
                new BlastGameWallTradeIconModel(getFeatureIconImageUrlTask.Result ?? string.Empty));      
        }
        
        /// <summary>
        /// Both asset getters turn a null or empty asset into string.Empty after logging, so
        /// GetInfo never receives null from them.
        /// </summary>
        private async Task<string> GetFeatureIconImageUrl()
        {
            string featureIconImageUrl = await _dynamicAssetsService.GetMediaUrlAssetWithCache("blast_game_wall_trade", "WallMessageIconImageUrl");
            if (string.IsNullOrEmpty(featureIconImageUrl))
            {                
                Log.Error("Clan wall trade: Assets service for AssetsId = blast_game_wall_trade assetName = WallMessageIconImageUrl return null.");
                return string.Empty;
            }
                        
            return featureIconImageUrl;
        }
        
        private async Task<string> GetItemAskText()
        {
            string itemAsk = await _dynamicAssetsService.GetTextAssetWithCache("blast_game_wall_trade", "WallMessageAskText");
            if (string.IsNullOrEmpty(itemAsk))
            {                
                Log.Error("Clan wall trade: Assets service for AssetsId = blast_game_wall_trade assetName = WallMessageAskText return null.");
                return string.Empty;
            }
                        
            return itemAsk;
        }
        
        private Task<PickGameProgressInfoModel> GetProgressInfoTask()
        {
            // A pending or completed task is returned as it is, so concurrent calls share one
            // request; only a faulted task is replaced, which lets the next call retry.
            if (_cache != null &&
                !_cache.IsFaulted)
            {
                return _cache;
            }

            var newCache = _pickGameProgressService.GetPickGameProgressInfo(PickGameType.BlastGame);
            _cache = newCache;

            return newCache;
        }

        private void ClearCache(long cacheToken)
        {
            _lastCacheToken = cacheToken;
            _cache = null;
        }
    }
}
