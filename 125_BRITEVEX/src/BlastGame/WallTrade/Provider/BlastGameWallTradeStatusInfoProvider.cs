/*
 * Supplies the display name of the Blast Game item for wall trade status messages, read as a
 * cached text asset from the dynamic assets service.
 */
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Wall.API.WallTrade;
using System.Threading.Tasks;

namespace BRITEVEX.BlastGame.WallTrade.Provider
{
    public class BlastGameWallTradeStatusInfoProvider : IWallTradeStatusInfoProvider, IWallTradeFeatureProvider
    {
        private readonly IDynamicAssetsService _dynamicAssetsService;

        public GameFeature Feature => GameFeature.BlastGame;

        public BlastGameWallTradeStatusInfoProvider(
            IDynamicAssetsService dynamicAssetsService)
        {
            _dynamicAssetsService = dynamicAssetsService;
        }
        
        /// <summary>
        /// Both arguments are unused, so every item gets the same name; a null or empty asset is
        /// logged and returned as string.Empty.
        /// </summary>
        public async Task<string> GetItemName(int itemId, int itemGroupId)
        {
            string itemName = await _dynamicAssetsService.GetTextAssetWithCache("blast_game_wall_trade", "WallMessageItemName");
            if (string.IsNullOrEmpty(itemName))
            {
                Monosyne.Dev.Log.Error("Clan wall trade: Assets service for AssetsId = blast_game_wall_trade assetName = WallMessageItemName return null.");
                return string.Empty;
            }
            
            return itemName;
        }
        
    }
}
