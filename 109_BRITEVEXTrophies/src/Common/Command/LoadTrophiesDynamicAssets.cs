/*
 * Loads the title, icon URL and description for one trophy from the dynamic-assets service. It
 * tries a group-specific asset pack first and the shared pack second. Each lookup reads three keys
 * derived from one asset name, and a manifest then decides whether the description is fetched as
 * an image URL or as text.
 */
using System.Threading;
using System.Threading.Tasks;
using Linq.Extras;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.Trophies.Common.Model;
using BRITEVEX.Trophies.Services.Dto;

namespace BRITEVEX.Trophies.Common.Command
{
    public class LoadTrophiesDynamicAssets : ILoadTrophiesDynamicAssets
    {
        private readonly IDynamicAssetsService _assetsService;
        
        /// <summary>
        /// Shared asset pack, used as the fallback when the group-specific pack has neither a title
        /// nor an image.
        /// </summary>
        private const string DynamicAssetsId = "trophies";
        
        public LoadTrophiesDynamicAssets(IDynamicAssetsService assetsService)
        {
            _assetsService = assetsService;
        }
        
        public async Task<TrophiesDynamicAssetsModel> Load(int trophyIndex, string group, CancellationToken token)
        {
            // Example: trophyIndex 3 and group "gold" first query pack "trophies_gold" with name
            // "3"; if that gives no title and no image, the fallback queries pack "trophies" with
            // name "gold_3".
            var assetId = $"trophies_{group}";
            var assetName = $"{trophyIndex}";
            var model = await GetDynamicAssetsModel(assetId, assetName, token);
            
            if (model.Title.IsNullOrEmpty() &&
                model.ImageUrl.IsNullOrEmpty())
            {
                assetId = DynamicAssetsId;
                assetName = $"{group}_{trophyIndex}";
                model = await GetDynamicAssetsModel(assetId, assetName, token);
            }
            
            return model;
        }
        
        /// <summary>
        /// Builds a model from pack assetId using the keys assetName plus "_icon", "_title" and
        /// "_manifest", so name "3" reads "3_icon", "3_title" and "3_manifest".
        /// </summary>
        private async Task<TrophiesDynamicAssetsModel> GetDynamicAssetsModel(string assetId, string assetName, CancellationToken token)
        {
            var model = new TrophiesDynamicAssetsModel();
            
            var str = await _assetsService.GetMediaUrlAssetWithCache(assetId, $"{assetName}_icon", token);
            model.ImageUrl = str;
            
            str = await _assetsService.GetTextAssetWithCache(assetId, $"{assetName}_title", token);
            model.Title = str;

            var manifestDto =
                await _assetsService.GetAssetWithCache<TrophiesDescriptionManifestDto>(new[] {assetId},
                    $"{assetName}_manifest", token);
            
            // Without a manifest the model keeps the icon and title, but both flags stay false and
            // DescriptionResource stays null.
            if (manifestDto == null)
            {
                return model;
            }
            
            model.UseExpand = manifestDto.showExpandBtn;
            model.UseImg = manifestDto.useImage;
            
            // The manifest's resourceId names the description asset, and useImage decides whether
            // it is fetched as a media URL or as text.
            if (manifestDto.useImage)
            {
                str = await _assetsService.GetMediaUrlAssetWithCache(assetId, manifestDto.resourceId, token);
                model.DescriptionResource = str;
            }
            else
            {
                str = await _assetsService.GetTextAssetWithCache(assetId, manifestDto.resourceId, token);
                model.DescriptionResource = str;
            }

            return model;
        }
    }
}
