/*
 * Supplies the item name shown for doors game wall trade statuses, read from a cached text asset.
 * Both parameters are ignored, so every item id and group gets the same name. A null or empty
 * asset is logged as an error and returned as an empty string.
 */
using System;
using System.Threading.Tasks;
using BRITEVEX.DynamicAssets.API;
using JetBrains.Annotations;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Wall.API.WallTrade;

namespace BRITEVEX.DoorsGame.WallTrade.Provider
{
    [UsedImplicitly]
    public class DoorsGameWallTradeStatusInfoProvider : IWallTradeStatusInfoProvider
    {
        #region IWallTradeStatusInfoProvider
        public GameFeature Feature => GameFeature.DoorsGame;
        
        public async Task<string> GetItemName(int itemId,
            int itemGroupId)
        {
            var text = await _dynamicAssetsService.GetTextAssetWithCache("doors_game_wall_trade",
                "WallMessageItemName");
            // Covers both null and empty text, so callers never get null back.
            if (string.IsNullOrEmpty((text)))
            {
                Monosyne.Dev.Log.Error($"Clan wall trade: " +
                    $"Assets service for AssetsId = doors_game_wall_trade " +
                    $"assetName = WallMessageItemName return null.");
                return string.Empty;
            }

            return text;
        }
        #endregion
        
        private readonly IDynamicAssetsService _dynamicAssetsService;

        public DoorsGameWallTradeStatusInfoProvider(IDynamicAssetsService dynamicAssetsService)
        {
            _dynamicAssetsService = dynamicAssetsService;
        }
    }
}
