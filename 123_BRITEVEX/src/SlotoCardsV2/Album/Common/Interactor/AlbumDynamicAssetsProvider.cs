/*
 * Resolves the URLs of album cover and background assets by asking the dynamic assets service for
 * a cached text asset. The asset id puts the album id into a template, and the asset name joins a
 * base name with an iteration suffix. The suffix is the given iteration only when the album's
 * stored iteration strategy is Iterations, and 0 for any other strategy. For example, album 5,
 * iteration 3, archive cover, Iterations strategy gives id "SlotoCardsAlbumCover_5" and name
 * "AlbumCover_archive_3". The same request under another strategy gives "AlbumCover_archive_0".
 */
using System.Threading.Tasks;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.SlotoCardsV2.Album.Common.Model;
using BRITEVEX.SlotoCardsV2.Album.Common.Storage;

namespace BRITEVEX.SlotoCardsV2.Album.Common.Interactor
{
    public class AlbumDynamicAssetsProvider : IAlbumDynamicAssetsProvider
    {
        private const string SlotoCardsAlbumCoverAssetId = "SlotoCardsAlbumCover_{0}";
        private const string AlbumCoverAssetName = "AlbumCover";
        private const string AlbumCoverArchiveAssetName = "AlbumCover_archive";
        private const string SlotoCardsAlbumBgAssetId = "SlotoCardsAlbumBg_{0}";
        private const string AlbumBgPrimaryAssetName = "AlbumBgPrimary";
        private const string AlbumBgSecondaryAssetName = "AlbumBgSecondary";
        private const string IterationFormat = "{0}_{1}";
        
        private readonly IDynamicAssetsService _dynamicAssetsService;
        private readonly IAlbumsStorage _storage;

        public Task<string> GetAlbumCoverUrl(int albumId, int iteration, bool isArchive)
        {
            var id = string.Format(SlotoCardsAlbumCoverAssetId, albumId);
            // Storage must hold album info for albumId, because its IterationStrategy is read with
            // no null check.
            var iterationStrategyType = _storage.GetAlbumInfo(albumId).IterationStrategy;
            var name = GetAssetName(isArchive ? AlbumCoverArchiveAssetName : AlbumCoverAssetName, iterationStrategyType, iteration);
            return GetAssetUrl(id, name);
        }

        public Task<string> GetPrimaryAlbumBgUrl(int albumId, int iteration)
        {
            // The primary and secondary backgrounds share one asset id per album and differ only
            // in asset name.
            var id = string.Format(SlotoCardsAlbumBgAssetId, albumId);
            var iterationStrategyType = _storage.GetAlbumInfo(albumId).IterationStrategy;
            var name = GetAssetName(AlbumBgPrimaryAssetName, iterationStrategyType, iteration);
            return GetAssetUrl(id, name);
        }
        
        public Task<string> GetSecondaryAlbumBgUrl(int albumId, int iteration)
        {
            var id = string.Format(SlotoCardsAlbumBgAssetId, albumId);
            var iterationStrategyType = _storage.GetAlbumInfo(albumId).IterationStrategy;
            var name = GetAssetName(AlbumBgSecondaryAssetName, iterationStrategyType, iteration);
            return GetAssetUrl(id, name);
        }

        private string GetAssetName(string name, IterationStrategyType iterationStrategyType, int iteration)
        {
            // Under any strategy other than Iterations, every iteration maps to suffix 0, so all
            // iterations share one asset.
            var iter = iterationStrategyType == IterationStrategyType.Iterations ? iteration : 0;
            return string.Format(IterationFormat, name, iter);
        }

        private Task<string> GetAssetUrl(string assetId, string assetName)
        {
            return _dynamicAssetsService.GetTextAssetWithCache(assetId, assetName);
        }


        public AlbumDynamicAssetsProvider(IDynamicAssetsService dynamicAssetsService, IAlbumsStorage storage)
        {
            _dynamicAssetsService = dynamicAssetsService;
            _storage = storage;
        }
    }
}
