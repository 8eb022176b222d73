/*
 * Builds the wall trade info for the snakes dice roll item. It fetches the feature icon URL and
 * the board user state in parallel, then copies the current moves count into one reused amount
 * model. The user state task is cached while callers pass the same cache token; a new token clears
 * the cache, and a faulted task is always fetched again.
 */
using System;
using System.Threading.Tasks;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.Snakes.API;
using BRITEVEX.Snakes.WallTrade.Model;
using BRITEVEX.Wall.API.Models;
using BRITEVEX.Segmentation.API;
using BRITEVEX.TextResources;
using BRITEVEX.Wall.API.WallTrade;
using BRITEVEX.Snakes.API.Model;
using BRITEVEX.BoardGame.API.Model;
using XLog;

namespace BRITEVEX.Snakes.WallTrade.Provider
{
    public class SnakesWallTradeItemInfoProvider : IWallTradeItemInfoProvider, IWallTradeFeatureProvider
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(SnakesWallTradeItemInfoProvider));

        private readonly IDynamicAssetsService _dynamicAssetsService;
        private readonly ISnakesService _snakesService;

        private long _lastCacheToken;
        /// <summary>
        /// Caches the task rather than its result, so calls that use the same token share one
        /// request even while it is still running.
        /// </summary>
        private Task<BoardUserStateModel> _cache;

        /// <summary>
        /// Every result returns this same instance, so the Amount of an earlier result changes when
        /// a later call updates it.
        /// </summary>
        private readonly WallTradeDiceRollAmountModel _diceRollAmountModel;

        public GameFeature Feature => GameFeature.snl;

        public SnakesWallTradeItemInfoProvider(IDynamicAssetsService dynamicAssetsService, ISnakesService snakesService)
        {
            _dynamicAssetsService = dynamicAssetsService;
            _snakesService = snakesService;

            _diceRollAmountModel = new WallTradeDiceRollAmountModel(0);
        }

        public async Task<IWallTradeItemInfoModel> GetInfo(int itemId, int itemGroupId, long cacheToken)
        {
            // Started before the cache check so the icon lookup runs alongside the state fetch.
            var getFeatureIconImageUrlTask = GetFeatureIconImageUrl();

            // _lastCacheToken starts at 0, so a first call with token 0 leaves the cache empty and
            // simply fetches.
            if (_lastCacheToken != cacheToken)
                ClearCache(cacheToken);

            var getUserStateTask = GetStateModelTask();

            await Task.WhenAll(getFeatureIconImageUrlTask, getUserStateTask);

            var featureIconImageUrl = string.IsNullOrEmpty(getFeatureIconImageUrlTask.Result) ? string.Empty : getFeatureIconImageUrlTask.Result;
            // A null result falls back to Empty, so the amount below is read from Empty instead of
            // throwing.
            var boardUserStateModel = getUserStateTask.Result ?? BoardUserStateModel.Empty;

            if (ReferenceEquals(boardUserStateModel, BoardUserStateModel.Empty))
            {
                Log.Warn("SnakesWallTradeItemInfoProvider : BoardUserStateModel is null or empty");
            }

            _diceRollAmountModel.SetAmount(boardUserStateModel.CurrentMovesCount);

            return new WallTradeItemInfoModel(AppResources.Snake_WallTrade_OneDiceRoll, _diceRollAmountModel, new SnakeWallTradeIconModel(featureIconImageUrl));
        }

        private async Task<string> GetFeatureIconImageUrl()
        {
            var featureIconImageUrl = await _dynamicAssetsService.GetMediaUrlAssetWithCache("snake_wall_trade",
                                                                                            "FeatureIconImageUrl");
            if (string.IsNullOrEmpty(featureIconImageUrl))
            {
                Log.Error("Clan wall trade: Assets service for AssetsId = snake_wall_trade assetName = FeatureIconImageUrl return null.");
                return string.Empty;
            }

            return featureIconImageUrl;
        }

        private Task<BoardUserStateModel> GetStateModelTask()
        {
            // A cached task that is still running, has succeeded or was cancelled is reused. Only
            // a faulted task starts a new request, and there is no limit on how often that
            // happens.
            if (_cache != null && !_cache.IsFaulted)
                return _cache;

            var tourTeamTask = _snakesService.GetBoardUserState();
            _cache = tourTeamTask;

            return tourTeamTask;
        }

        private void ClearCache(long cacheToken)
        {
            _lastCacheToken = cacheToken;
            _cache = null;
        }
    }
}
