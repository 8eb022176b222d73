/*
 * Answers archive questions for the album screen. PreloadArchive first downloads the archive
 * asset, then asks a command handler through GenericCommandProxy to preload archived albums.
 * HasArchie checks for archived albums through the archived-albums provider or through the same
 * proxy, depending on a feature flag. OpenArchive forwards a show-archive request, and
 * IsAggregatedIteration reads only the locally known albums in IAlbumsStorage. The class keeps no
 * state beyond its injected dependencies, so its calls can come in any order.
 */
using BRITEVEX.Segmentation.API;
using BRITEVEX.SlotoCards.API.Commands.Params;
using SF.Common.UI;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.SlotoCardsV2.Album.Archive.Provider;
using BRITEVEX.SlotoCardsV2.Album.Common.Storage;
using System.Threading;
using System.Threading.Tasks;
using System.Linq;

namespace BRITEVEX.SlotoCardsV2.Album.Album.Interactor
{
    internal class AlbumArchiveInteractor : IAlbumArchiveInteractor
    {
        private readonly GenericCommandProxy _genericCommandProxy;
        private readonly IRemoteAssetsHandler _assetsHandler;
        private readonly IFeatureProvider _featureProvider;
        private readonly IArchivedAlbumsProvider _archivedAlbumsProvider;
        private readonly IAlbumsStorage _albumsStorage;
        
        public AlbumArchiveInteractor(
            GenericCommandProxy genericCommandProxy,
            IRemoteAssetsHandler assetsHandler,
            IFeatureProvider featureProvider,
            IArchivedAlbumsProvider archivedAlbumsProvider,
            IAlbumsStorage albumsStorage)
        {
            _genericCommandProxy = genericCommandProxy;
            _assetsHandler = assetsHandler;
            _featureProvider = featureProvider;
            _archivedAlbumsProvider = archivedAlbumsProvider;
            _albumsStorage = albumsStorage;
        }
        
        /// <summary>
        /// The flag is read again on every access, so a change takes effect on the next HasArchie
        /// call.
        /// </summary>
        private bool IsStorageServiceAvailable => _featureProvider.IsFeatureIdEnabled(GameFeatureString.CollectiblesStorageService);

        public async Task<bool> PreloadArchive(CancellationToken cancellationToken)
        {
            var isDownloaded = await _assetsHandler.RequestAndWait("slotocardsv2_archive", cancellationToken);

            // A failed or cancelled asset download returns false without sending the preload
            // command.
            if (!isDownloaded)
            {
                return false;
            }

            return await _genericCommandProxy.Execute<bool, CancellationToken>("BRITEVEX.SlotoCards", "PreloadArchivedAlbums", cancellationToken);
        }

        public async Task<bool> HasArchie()
        {
            if (IsStorageServiceAvailable)
            {
                var archivedAlbums = await _archivedAlbumsProvider.GetArchivedAlbumInfos();
                return archivedAlbums.ArchivedAlbums.Any();
            }

            // This is the path used when the storage-service flag is off; the false argument is
            // sent as the command payload.
            return await _genericCommandProxy.Execute<bool, bool>("BRITEVEX.SlotoCards", "HasArchivedAlbums", false);
        }

        public Task<bool> OpenArchive(IViewContext viewContext, int albumId, CancellationToken cancellationToken)
        {
            return _genericCommandProxy.Execute<bool, ShowAlbumsArchiveParams>("BRITEVEX.SlotoCards", "ShowAlbumsArchive",
                new ShowAlbumsArchiveParams(viewContext, cancellationToken, albumId));        
        }

        public bool IsAggregatedIteration(int albumId, int iteration)
        {
            // An unknown album id returns false.
            var album = _albumsStorage.KnownAlbums.FirstOrDefault(a => a.Id == albumId);

            if (album == null)
            {
                return false;
            }

            var isUnlimited = album.IterationStrategy == Common.Model.IterationStrategyType.Unlimited;

            if (!isUnlimited)
            {
                return false;
            }

            // Only Unlimited albums aggregate, and only for iterations the album has passed or
            // completed. For an album at iteration 3, asking for 2 gives true, asking for 3 gives
            // true only if Completed is set, and asking for 4 gives false.
            return (album.Iteration == iteration && album.Completed) || album.Iteration > iteration;
        }
    }
}
