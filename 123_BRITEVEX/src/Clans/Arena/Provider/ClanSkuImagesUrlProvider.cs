/*
 * Loads the skuImage object asset for the configured clan assets id through the caching dynamic
 * assets service. It turns the asset's items into a map from SkuId to logo URL, and a null asset
 * is logged as an error and yields an empty map.
 */
#region Using Directives
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using SF.Common.Model;
using BRITEVEX.Clans.API.Model;
using BRITEVEX.Clans.Arena.Chests.Model.Config;
using BRITEVEX.Clans.Arena.Config;
using BRITEVEX.DynamicAssets.API;
#endregion

namespace BRITEVEX.Clans.Arena.Provider
{
  public class ClanSkuImagesUrlProvider : IClanSkuImagesUrlProvider
  {
    readonly IDynamicAssetsService _dynamicAssetsService;
    readonly string _clanAssetsId;
    
    static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger(nameof(ClanSkuImagesUrlProvider));

    public ClanSkuImagesUrlProvider(IDynamicAssetsService dynamicAssetsService, IClanConfig clanConfig)
    {
      _dynamicAssetsService = dynamicAssetsService;
      // The assets id is read once from config at construction.
      _clanAssetsId = clanConfig.ClansAssetsId;
    }

    public async Task<Dictionary<SkuId, string>> ProvideUrls()
    {
      var assetContent = await _dynamicAssetsService.GetObjectAssetWithCache<SkuImagesDto>(_clanAssetsId, "skuImage");

      if (assetContent == null)
      {
        Log.Error($"Assets service for ClanAssetsId ClanAssetsId = {_clanAssetsId} return null.");
        return new Dictionary<SkuId, string>();
      }

      // Each item's skuId is cast to SkuId and used as the key; ToDictionary throws
      // ArgumentException if two items share a skuId.
      return assetContent.skuItems.ToDictionary(item => (SkuId) item.skuId, item => item.logoUrl);
    }
  }
}
