/*
 * Loads store assets through the dynamic assets service. Media assets, the section images and the
 * popup background, come from one fixed asset id. The grid layout is an object asset inside
 * "slotoStoreTemplate" and is returned only when the validator accepts it. RequestAssets refreshes
 * the template in the cache. RequestAssetsAndWait refreshes the media asset and reports whether it
 * ended up cached.
 */
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.SlotoStore.DynamicAssets.Dto;
using BRITEVEX.SlotoStore.DynamicAssets.Validation;
using BRITEVEX.SlotoStore.ViewModel;

namespace BRITEVEX.SlotoStore.DynamicAssets
{
    public class SlotoStoreDynamicAssetsProvider : ISlotoStoreDynamicAssetsProvider
    {
        /// <summary>
        /// Asset id list used for every media lookup; the getters use its first entry.
        /// </summary>
        private static readonly string[] HARDCODED_ASSET_ID = {"101"};

        private const string BackgroundAssetName = "Background"; 

        private readonly IDynamicAssetsService _dynamicAssetsService;
        private readonly ISlotoStoreDynamicAssetsValidator _assetsValidator;

        public SlotoStoreDynamicAssetsProvider(IDynamicAssetsService dynamicAssetsService,
            ISlotoStoreDynamicAssetsValidator assetsValidator)
        {
            _dynamicAssetsService = dynamicAssetsService;
            _assetsValidator = assetsValidator;
        }

        public void RequestAssets()
        {
            // The caller does not wait for this refresh to finish.
            _dynamicAssetsService.UpdateAssetsCache(new[] {"slotoStoreTemplate"});
        }

        public async Task<bool> RequestAssetsAndWait(CancellationToken cancellationToken)
        {
            await _dynamicAssetsService.UpdateAssetsCache(HARDCODED_ASSET_ID);
            return _dynamicAssetsService.CheckIfCached(HARDCODED_ASSET_ID);
        }

        /// <summary>
        /// The section type's enum name is the media asset name, so each SlotoStoreSectionType
        /// value needs a matching entry in the asset.
        /// </summary>
        public async Task<Stream> GetSidebarItemImageByType(SlotoStoreSectionType type) =>
            await _dynamicAssetsService.GetMediaAssetWithCache(
                HARDCODED_ASSET_ID.FirstOrDefault(),
                type.ToString());

        public async Task<Stream> GetPopupBackground() =>
            await _dynamicAssetsService.GetMediaAssetWithCache(
                HARDCODED_ASSET_ID.FirstOrDefault(),
                BackgroundAssetName);

        public async Task<SlotoStoreGridConfigurationDto> GetGridConfiguration(CancellationToken cancellationToken)
        {
            var gridConfiguration = await _dynamicAssetsService
                .GetObjectAssetWithCache<SlotoStoreGridConfigurationDto>(
                    "slotoStoreTemplate", "gridTemplate", cancellationToken);

            // A null layout, or one that fails validation, comes back as null, so callers need
            // only a null check.
            return _assetsValidator.ValidateGridConfiguration(gridConfiguration) ? gridConfiguration : null;
        }
    }
}
