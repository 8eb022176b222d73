/*
 * Dynamic asset lookup and caching: getters return asset strings for themes, levels, rewards,
 * tooltips, the intro and popups, and the Cache methods load those groups asynchronously.
 */
using System.Threading.Tasks;
using Monosyne;
using BRITEVEX.ElevatorMiniGame.BonusGame.Model;

namespace BRITEVEX.ElevatorMiniGame.Game.Common.DynamicAssets
{
    internal interface IElevatorMiniGameDynamicAssetsManager
    {
        string GetThemeBackground(string theme);

        /// <summary>
        /// The scene background and the item cover both depend on the level number and on the level
        /// type.
        /// </summary>
        string GetSceneBackground(int level, string levelType);

        string GetItemCover(int level, string levelType);

        string GetPickZoneRewardImage(BonusGameState gameState, int itemId);

        string GetInventoryRewardImage(BonusGameState gameState, int itemId);

        string GetInventoryRewardImageByType(string rewardType);

        string GetTooltipImage(int level);

        string GetIntroImage();

        string GetPopupAsset(string assetName);
        /// <summary>
        /// Popup lookup by an index plus a prefix, for numbered popup assets.
        /// </summary>
        string GetIndexedPopupAsset(int index, string prefix);

        Task<Unit> CacheThemeBackground(string theme);

        Task<Unit> CacheLevelAssets(int level, string leveType);

        Task<Unit> CacheRewardImages(BonusGameState gameState);

        Task<Unit> CacheIntroImage();

        Task<Unit> CachePopupsResources();
    }
}
