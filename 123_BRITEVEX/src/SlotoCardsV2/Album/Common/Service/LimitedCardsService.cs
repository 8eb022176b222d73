/*
 * Loads the limited cards list for an album from dynamic assets, using a per-album asset name
 * under a single asset id.
 */
using System.Threading.Tasks;
using SF.Common;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.SlotoCardsV2.Album.Common.Service.Dto;

namespace BRITEVEX.SlotoCardsV2.Album.Common.Service
{
    public class LimitedCardsService : ILimitedCardsService
    {
        private const string CollectiblesLimitedCardsAssetId = "LimitedCards";
        private const string LimitedCardsAssetNameFormat = "LimitedCards_{0}";

        private readonly IDynamicAssetsService _assetsService;

        public LimitedCardsService(IDynamicAssetsService assetsService)
        {
            _assetsService = assetsService;
        }

        public Task<LimitedCardsDto> GetLimitedCardsInfo(int albumId)
        {
            // Album 7 gives the asset name LimitedCards_7.
            var assetName = string.Format(LimitedCardsAssetNameFormat, albumId);
            var assetIds = new[] { CollectiblesLimitedCardsAssetId };

            // The cached asset load is wrapped in an observable whose Catch handler ignores the
            // exception and receives null as its second argument.
            return Observable
                .FromAsync(() => _assetsService.GetAssetWithCache<LimitedCardsDto>(assetIds, assetName))
                .Catch(_ => { }, null);
        }
    }
}
