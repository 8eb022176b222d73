/*
 * Resolves image URLs for the elevator mini-game from an asset storage and preloads those images.
 * The lookup methods read dictionaries in the storage. Scene backgrounds and item covers try a
 * level-number key first, then the level type, then "regular". Reward lookups get their key from
 * the game state extractor. The cache methods pass the resolved URLs either to the web image
 * loader's queue, using a cancellation token that Dispose cancels, or, for reward images, to the
 * image cache, which takes no token. Dispose therefore stops only the queued web-loader requests.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using SF.Common.Network;
using BRITEVEX.ElevatorMiniGame.BonusGame.Model;
using BRITEVEX.ElevatorMiniGame.BonusGame.Root;
using BRITEVEX.ElevatorMiniGame.Common.Cache;
using BRITEVEX.ElevatorMiniGame.Common.Storage;
using XLog;

namespace BRITEVEX.ElevatorMiniGame.Game.Common.DynamicAssets
{
    internal class ElevatorMiniGameDynamicAssetsManager : IElevatorMiniGameDynamicAssetsManager
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("ElevatorMiniGameDynamicAssetsManager", null);

        private readonly IElevatorMiniAssetsStorage _assetsStorage;
        private readonly IWebImageLoader _webImageLoader;
        private readonly IBonusGameStateExtractor _gameStateExtractor;
        private readonly IImageCache _imageCache;
        /// <summary>
        /// Created once in the constructor and passed to every LoadInQueue call, so cancelling it
        /// in Dispose stops all pending queued loads from this manager.
        /// </summary>
        private readonly CancellationTokenSource _disposeToken;

        public ElevatorMiniGameDynamicAssetsManager(
            IElevatorMiniAssetsStorage assetsStorage,
            IWebImageLoader webImageLoader,
            IBonusGameStateExtractor gameStateExtractor,
            IImageCache imageCache)
        {
            _assetsStorage = assetsStorage;
            _webImageLoader = webImageLoader;
            _gameStateExtractor = gameStateExtractor;
            _imageCache = imageCache;

            _disposeToken = new CancellationTokenSource();
        }

        public void Dispose()
        {
            _disposeToken.Cancel();
            _disposeToken.Dispose();
        }

        #region Get Assets

        public string GetThemeBackground(string theme)
        {
            // On a miss TryGetValue leaves url null, so a missing key and a blank value both log a
            // warning and return an empty string.
            _assetsStorage.ThemeBackgrounds.TryGetValue(theme, out var url);

            if (string.IsNullOrWhiteSpace(url))
            {
                Log.Warn($"ThemeBackground: missing {theme} asset.", null);
                return string.Empty;
            }

            return url;
        }

        /// <summary>
        /// Fallback example for level 5 with type "vip": it tries SceneBackgroundsPerConfig["5"],
        /// then SceneBackgrounds["vip"], then SceneBackgrounds["regular"]. If all three miss, the
        /// result is null rather than empty.
        /// </summary>
        public string GetSceneBackground(int level, string levelType)
        {
            _assetsStorage.SceneBackgroundsPerConfig.TryGetValue(level.ToString(), out var url);

            if (!string.IsNullOrWhiteSpace(url))
                return url;

            _assetsStorage.SceneBackgrounds.TryGetValue(levelType, out url);

            if (!string.IsNullOrWhiteSpace(url))
                return url;

            _assetsStorage.SceneBackgrounds.TryGetValue("regular", out url);

            return url;
        }

        /// <summary>
        /// Uses the same three-step fallback as GetSceneBackground, applied to the pick-zone cover
        /// dictionaries.
        /// </summary>
        public string GetItemCover(int level, string levelType)
        {
            _assetsStorage.PickZoneItemCoversPerConfig.TryGetValue(level.ToString(), out var url);

            if (!string.IsNullOrWhiteSpace(url))
                return url;

            _assetsStorage.PickZoneItemCovers.TryGetValue(levelType, out url);

            if (!string.IsNullOrWhiteSpace(url))
                return url;

            _assetsStorage.PickZoneItemCovers.TryGetValue("regular", out url);

            return url;
        }

        /// <summary>
        /// A blank reward type returns an empty string. The end-game key is checked before the
        /// PickZoneRewards dictionary, so it wins even if that dictionary also holds it. A key
        /// missing from the dictionary returns null.
        /// </summary>
        public string GetPickZoneRewardImage(BonusGameState gameState, int itemId)
        {
            var key = _gameStateExtractor.GetItemRewardType(gameState, itemId);

            if (string.IsNullOrWhiteSpace(key))
            {
                Log.Warn($"PickZoneRewardImage: missing reward for {itemId} Item.", null);
                return string.Empty;
            }

            if (key == _assetsStorage.EndGame.Key) return _assetsStorage.EndGame.Value;

            _assetsStorage.PickZoneRewards.TryGetValue(key, out var url);

            return url;
        }

        public string GetInventoryRewardImage(BonusGameState gameState, int itemId)
        {
            var key = _gameStateExtractor.GetItemRewardType(gameState, itemId);
            return GetInventoryRewardImageByType(key);
        }

        /// <summary>
        /// Only a blank type is logged; a type absent from InventoryRewards silently returns null.
        /// </summary>
        public string GetInventoryRewardImageByType(string rewardType)
        {
            if (string.IsNullOrWhiteSpace(rewardType))
            {
                Log.Warn("InventoryRewardImage: missing reward for Inventory.", null);
                return string.Empty;
            }
            
            _assetsStorage.InventoryRewards.TryGetValue(rewardType, out var url);

            return url;
        }

        /// <summary>
        /// Has no type-based or "regular" fallback, so a level without its own entry yields null.
        /// </summary>
        public string GetTooltipImage(int level)
        {
            _assetsStorage.TooltipsPerConfig.TryGetValue(level.ToString(), out var url);

            return url;
        }

        public string GetIntroImage()
        {
            return _assetsStorage.Intro;
        }

        #endregion

        #region Cache Assets

        public async Task<Unit> CacheThemeBackground(string theme)
        {
            var backgroundUrl = GetThemeBackground(theme);

            await _webImageLoader.LoadInQueue(backgroundUrl, _disposeToken.Token);

            return Unit.Nothing;
        }

        public string GetPopupAsset(string assetName)
        {
            _assetsStorage.Popups.TryGetValue(assetName, out var url);
            // Null is turned into an empty string here, unlike the scene, cover and reward
            // lookups.
            return url ?? string.Empty;
        }

        public string GetIndexedPopupAsset(int index, string prefix)
        {
            // For example, prefix "step" and index 2 look up the key "step2".
            var key = $"{prefix}{index}";

            _assetsStorage.Popups.TryGetValue(key, out var url);

            return url ?? string.Empty;
        }

        public async Task<Unit> CachePopupsResources()
        {
            foreach (var url in _assetsStorage.Popups)
            {
                // Entries whose key contains "text" are not preloaded. The remaining loads run one
                // after another, each awaited before the next starts.
                if (url.Key.Contains("text"))
                    continue;

                await LoadWithWebImageLoader(url.Value);
            }

            return Unit.Nothing;
        }

        /// <summary>
        /// All three loads are queued before any is awaited, so they are pending together; the
        /// method finishes when the last one completes.
        /// </summary>
        public async Task<Unit> CacheLevelAssets(int level, string leveType)
        {
            var backgroundUrl = GetSceneBackground(level, leveType);
            var sceneBackgroundTask = _webImageLoader.LoadInQueue(backgroundUrl, _disposeToken.Token);

            var itemCoverUrl = GetItemCover(level, leveType);
            var itemCoverTask = _webImageLoader.LoadInQueue(itemCoverUrl, _disposeToken.Token);

            var tooltipImageUrl = GetTooltipImage(level);
            var tooltipTask = _webImageLoader.LoadInQueue(tooltipImageUrl, _disposeToken.Token);

            await Task.WhenAll(sceneBackgroundTask, itemCoverTask, tooltipTask);

            return Unit.Nothing;
        }

        /// <summary>
        /// Each item adds up to two loads, and blank URLs are skipped. URLs are not deduplicated,
        /// so items that share a reward type request the same image more than once.
        /// </summary>
        public async Task<Unit> CacheRewardImages(BonusGameState gameState)
        {
            var rewardTasks = new List<Task<Unit>>();

            foreach (var pickZoneItem in gameState.Items)
            {
                var pickZoneImageUrl = GetPickZoneRewardImage(gameState, pickZoneItem.Id);

                if (!string.IsNullOrWhiteSpace(pickZoneImageUrl))
                {
                    var pickZoneRewardTask = LoadImageToImageCache(pickZoneImageUrl);
                    rewardTasks.Add(pickZoneRewardTask);
                }

                var inventoryImageUrl = GetInventoryRewardImage(gameState, pickZoneItem.Id);

                if (!string.IsNullOrWhiteSpace(inventoryImageUrl))
                {
                    var inventoryRewardTask = LoadImageToImageCache(inventoryImageUrl);
                    rewardTasks.Add(inventoryRewardTask);
                }
            }

            await Task.WhenAll(rewardTasks);

            return Unit.Nothing;
        }

        public Task<Unit> CacheIntroImage()
        {
            var url = GetIntroImage();

            return LoadWithWebImageLoader(url);
        }

        private async Task<Unit> LoadImageToImageCache(string url)
        {
            // This call takes no cancellation token, so Dispose does not stop loads already
            // started here.
            await _imageCache.LoadImage(url, true);
            return Unit.Nothing;
        }

        private async Task<Unit> LoadWithWebImageLoader(string url)
        {
            await _webImageLoader.LoadInQueue(url, _disposeToken.Token);
            return Unit.Nothing;
        }

        #endregion
    }
}
