/*
 * Fetches the media URL of the extra info bubble asset from the dynamic assets service and saves
 * it in the extra assets storage, returning true once that is done. The call cannot be cancelled,
 * and an exception from the service propagates out of LoadAssets instead of becoming false.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.PuzzleCardGame.Game.OutOfPicks.Storage;

namespace BRITEVEX.PuzzleCardGame.Game.Loading.Interactor
{
    class PuzzleGameExtraAssetsLoader : IPuzzleGameAssetsLoader
    {
        private const string ExtraInfoBubbleAssetId = "ExtraInfoBubble";
        private const string ExtraInfoBubbleAssetName = "ExtraInfoBubble";

        private readonly IDynamicAssetsService _dynamicAssetsService;
        private readonly IPuzzleExtraAssetsStorageMutable _storage;

        public PuzzleGameExtraAssetsLoader(IDynamicAssetsService dynamicAssetsService, IPuzzleExtraAssetsStorageMutable storage)
        {
            _dynamicAssetsService = dynamicAssetsService;
            _storage = storage;
        }

        public async Task<bool> LoadAssets()
        {
            var assetUrl = await _dynamicAssetsService.GetMediaUrlAsset(ExtraInfoBubbleAssetId, ExtraInfoBubbleAssetName, CancellationToken.None);
            _storage.SetAssetUrl(assetUrl);
            return true;
        }
    }
}
