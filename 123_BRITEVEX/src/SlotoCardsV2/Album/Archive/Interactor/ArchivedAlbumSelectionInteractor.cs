/*
 * Builds the list of archived albums offered for selection. When the collectibles storage service
 * feature is on, the list comes straight from the archived albums provider. Otherwise the archive
 * service supplies album ids, and each id the provider supports is loaded with its cover. The
 * results are gathered into one ArchivedAlbumsInfo.
 */
using System.Threading.Tasks;
using BRITEVEX.Segmentation.API;
using BRITEVEX.SlotoCardsV2.Album.Archive.Model;
using BRITEVEX.SlotoCardsV2.Album.Archive.Provider;
using BRITEVEX.SlotoCardsV2.Album.Archive.Service;
using BRITEVEX.SlotoCardsV2.Album.Archive.Service.Dto;
using BRITEVEX.SlotoCardsV2.Album.Common.Interactor;

namespace BRITEVEX.SlotoCardsV2.Album.Archive.Interactor
{
    public class ArchivedAlbumSelectionInteractor : IArchivedAlbumSelectionInteractor
    {
        private readonly IArchiveService _service;
        private readonly IAlbumDynamicAssetsProvider _assetsProvider;
        private readonly IFeatureProvider _featureProvider;
        private readonly IArchivedAlbumsProvider _archivedAlbumsProvider;

        public ArchivedAlbumSelectionInteractor(IArchiveService service, IAlbumDynamicAssetsProvider assetsProvider, IFeatureProvider featureProvider, IArchivedAlbumsProvider archivedAlbumsProvider)
        {
            _service = service;
            _assetsProvider = assetsProvider;
            _featureProvider = featureProvider;
            _archivedAlbumsProvider = archivedAlbumsProvider;
        }

        private bool IsStorageServiceAvailable => _featureProvider.IsFeatureIdEnabled(GameFeatureString.CollectiblesStorageService);
        
        public Task<ArchivedAlbumsInfo> GetAlbumInfos()
        {
            // The feature flag is read on every call, so a change to it switches the source on the
            // next request.
            return IsStorageServiceAvailable ? GetCollectiblesStorageAlbumInfos() : GetCollectiblesAlbumInfos();
        }

        private Task<ArchivedAlbumsInfo> GetCollectiblesStorageAlbumInfos()
        {
            return _archivedAlbumsProvider.GetArchivedAlbumInfos();
        }

        private async Task<ArchivedAlbumsInfo> GetCollectiblesAlbumInfos()
        {
            var archive = await _service.GetArchive();

            var archiveLoadingTasks = new System.Collections.Generic.List<Task<ArchivedAlbumInfo>>();

            foreach (var albumId in archive.albums)
            {
                // Support checks run one after another, but each LoadArchivedAlbumInfo starts as
                // soon as it is added, so cover loads overlap with the remaining checks; for
                // example, ids 5 and 7 with 7 unsupported yield one task and a one-item result.
                if (await _archivedAlbumsProvider.IsArchiveSupported(albumId))
                {
                    archiveLoadingTasks.Add(LoadArchivedAlbumInfo(albumId));
                }
            }

            // WhenAll keeps the order of the supported ids; an empty archive gives an empty array,
            // and any failed load faults the whole call.
            return new ArchivedAlbumsInfo(await Task.WhenAll(archiveLoadingTasks));
        }

        private async Task<ArchivedAlbumInfo> LoadArchivedAlbumInfo(int albumId)
        {
            var cover = await _assetsProvider.GetAlbumCoverUrl(albumId, 0, true);

            // Only one iteration, number 0, is built here, using the cover fetched for iteration
            // 0.
            var iterations = new System.Collections.Generic.List<ArchivedAlbumIterationInfo>() { new ArchivedAlbumIterationInfo(albumId, 0, cover, true) };

            return new ArchivedAlbumInfo(albumId, 0, iterations, false, true);
        }
    }
}
