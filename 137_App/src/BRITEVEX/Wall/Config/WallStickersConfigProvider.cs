// The wall's stickers: the wall's main asset ("wall:main_asset_id") lists the stickers' asset ids ("Stickers", comma
// separated), each sticker's asset gives its image ("StickerUrl"); stickers are on when the main asset is set.
using System.Linq;
using System.Threading.Tasks;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.Wall.Model.Stickers;

namespace BRITEVEX.Wall.Config
{
    public class WallStickersConfigProvider : IWallStickersConfigProvider
    {
        private readonly WallSettings _settings;
        private readonly IDynamicAssetsService _dynamicAssetsService;

        public WallStickersConfigProvider(WallSettings settings, IDynamicAssetsService dynamicAssetsService)
        {
            _settings = settings;
            _dynamicAssetsService = dynamicAssetsService;
        }

        public bool IsStickersEnabled => !string.IsNullOrEmpty(_settings.WallMainAssetId);

        public async Task<WallStickerImageModel[]> GetAvailableStickersAssetsIds()
        {
            if (!IsStickersEnabled)
                return new WallStickerImageModel[0];

            string list = await _dynamicAssetsService.GetTextAssetWithCache(_settings.WallMainAssetId, WallAssetsConst.Stickers);
            var ids = (list ?? string.Empty).Split(',').Select(id => id.Trim()).Where(id => id.Length > 0).Distinct().ToArray();
            var urls = await Task.WhenAll(ids.Select(id => _dynamicAssetsService.GetTextAssetWithCache(id, WallAssetsConst.StickerUrl)));
            return ids.Select((id, index) => new WallStickerImageModel(id, urls[index]))
                .Where(sticker => !string.IsNullOrEmpty(sticker.ImageUrl))
                .ToArray();
        }
    }
}
