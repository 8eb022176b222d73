/*
 * Works out which albums belong in the archive and which of their iterations can be opened there.
 * GetArchivedAlbumInfos builds an entry for each known album in parallel, drops albums excluded by
 * shiny info or with no iterations, and orders the rest by id. Each entry lists past iterations,
 * governed by an id threshold from dynamic config and the album's iteration limit, plus the
 * current iteration when it is open and has collected cards. IsAlbumArchived answers for one album
 * from either that computation or the archive service, depending on a feature flag.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using DynamicConfig;
using Messages.Platform.Logging;
using BRITEVEX.Segmentation.API;
using BRITEVEX.SlotoCardsV2.Album.Archive.Model;
using BRITEVEX.SlotoCardsV2.Album.Archive.Service;
using BRITEVEX.SlotoCardsV2.Album.Archive.Service.Dto;
using BRITEVEX.SlotoCardsV2.Album.Common.Interactor;
using BRITEVEX.SlotoCardsV2.Album.Common.Model;
using BRITEVEX.SlotoCardsV2.Album.Common.Storage;
using BRITEVEX.SlotoCardsV2.Album.Shiny.Model;
using BRITEVEX.SlotoCardsV2.Album.Shiny.Provider;
using BRITEVEX.Utils;
using SF.Common;

namespace BRITEVEX.SlotoCardsV2.Album.Archive.Provider
{
    public class ArchivedAlbumsProvider : IArchivedAlbumsProvider
    {
        /// <summary>
        /// Read once from dynamic config at construction; albums with a lower id never list past
        /// iterations.
        /// </summary>
        private readonly int _minimumSupportedAlbumWithIterations;

        private readonly IAlbumsStorage _albumsStorage;
        private readonly IAlbumDynamicAssetsProvider _assetsProvider;
        private readonly IShinyInfoProvider _shinyInfoProvider;

        private readonly IFeatureProvider _featureProvider;
        private readonly IArchiveService _service;

        /// <summary>
        /// Chooses the source IsAlbumArchived uses: local album data when enabled, the archive
        /// service otherwise.
        /// </summary>
        private bool IsStorageServiceAvailable => _featureProvider.IsFeatureIdEnabled(GameFeatureString.CollectiblesStorageService);

        public ArchivedAlbumsProvider(IAlbumsStorage albumsStorage, IDynamicConfig dinamicConfig,
            IAlbumDynamicAssetsProvider assetsProvider,
            IFeatureProvider featureProvider, IArchiveService archiveService, IShinyInfoProvider shinyInfoProvider)
        {
            _albumsStorage = albumsStorage;
            _minimumSupportedAlbumWithIterations = dinamicConfig.Get<int>("collectibles:minimum_supported_album_with_iterations");
            _assetsProvider = assetsProvider;
            _featureProvider = featureProvider;
            _service = archiveService;
            _shinyInfoProvider = shinyInfoProvider;
        }

        public async Task<ArchivedAlbumsInfo> GetArchivedAlbumInfos()
        {
            // All albums load concurrently; a null result means shiny info excluded the album.
            var tasksResult = await Task.WhenAll(_albumsStorage.KnownAlbums.Select(GetArchivedAlbumInfo).ToArray());

            return new ArchivedAlbumsInfo(tasksResult.Where(a => a != null)
                .Where(a => a.Iterations.Any())
                .OrderBy(a => a.AlbumId)
                .ToArray()
            );
        }

        private async Task<ArchivedAlbumInfo> GetArchivedAlbumInfo(AlbumInfo origin)
        {
            var albumIterations = new List<ArchivedAlbumIterationInfo>();

            // Checked before any cover URL is loaded, so excluded albums cost only the shiny
            // lookup.
            if (!await IsArchiveSupported(origin.Id))
            {
                return null;
            }

            if (SupportsIteration(origin))
            {
                // With a limit, every iteration below the current one is listed as completed:
                // Iteration 3 loads iterations 0, 1 and 2.
                if (origin.HasIterationsLimit) // When it is exist any limit of laps, you must proceed with all iterations
                {
                    var tasksResult = await Task.WhenAll(Enumerable.Range(0, origin.Iteration)
                        .Select(i => LoadStorageAlbumIterationInfo(origin.Id, i, true))
                        .ToArray());

                    albumIterations.AddRange(tasksResult);
                }
                else // Otherwise, check if had any COMPLETED iterations, when the previous iteration exist
                {
                    // Without a limit, only the immediately previous iteration is listed:
                    // Iteration 3 loads only iteration 2, and Iteration 0 loads nothing.
                    if (origin.Iteration > 0)
                    {
                        var storageAlbumInfo = await LoadStorageAlbumIterationInfo(origin.Id, origin.Iteration - 1, true);
                        albumIterations.Add(storageAlbumInfo);
                    }
                }
            }

            // If album is open and had any collected card - always add iteration
            if (origin.State == AlbumInfoState.Opened && origin.UniqueCardsCollected > 0)
            {
                // The current iteration keeps the album's own completion flag, while past
                // iterations are passed as completed.
                var storageAlbumInfo = await LoadStorageAlbumIterationInfo(origin.Id, origin.Iteration, origin.Completed);
                albumIterations.Add(storageAlbumInfo);
            }

            // Sorting puts the current iteration after any past ones, and the presenters use the
            // first element when deciding on progress display.
            var iterations = albumIterations.OrderBy(a => a.Iteration).ToArray();
            // Reflects only the open state, even when the current iteration was left out for lack
            // of collected cards.
            var hasActiveIteration = origin.State == AlbumInfoState.Opened;

            return new ArchivedAlbumInfo(origin.Id, origin.Iteration, iterations, hasActiveIteration, origin.HasIterationsLimit);
        }

        private bool SupportsIteration(AlbumInfo albumInfo)
        {
            return albumInfo.Id >= _minimumSupportedAlbumWithIterations;
        }

        private async Task<ArchivedAlbumIterationInfo> LoadStorageAlbumIterationInfo(int albumId, int iteration, bool completed)
        {
            var coverUrl = await _assetsProvider.GetAlbumCoverUrl(albumId, iteration, true);

            return new ArchivedAlbumIterationInfo(albumId, iteration, coverUrl, completed);
        }

        public async Task<bool> IsArchiveSupported(int albumId)
        {
            var shinyInfo = await _shinyInfoProvider.GetShinyInfo();

            // Missing shiny info counts as supported; otherwise an album the shiny info lists as
            // containing shiny is excluded.
            return shinyInfo == null || !shinyInfo.AlbumsInfo.ContainsShiny(albumId);
        }

        public async Task <bool> IsAlbumArchived(int albumId, CancellationToken cancellationToken)
        {
            var archiveAlbumIds = new List<int>();

            // When enabled, the answer comes from the same computation as the archive screen, with
            // no cancellation checks.
            if (IsStorageServiceAvailable)
            {
                var archiveAlbumInfo = await GetArchivedAlbumInfos();
                archiveAlbumIds.AddRange(archiveAlbumInfo.ArchivedAlbums.Select(x => x.AlbumId));
            }
            else
            {
                var archive = await _service.GetArchive();
                // Cancellation is checked after each await and reported as false rather than
                // thrown.
                if (cancellationToken.IsCancellationRequested)
                    return false;

                foreach (var archiveAlbumId in archive.albums)
                {
                    var isSupported = await IsArchiveSupported(albumId);
                    if (cancellationToken.IsCancellationRequested)
                        return false;

                    if (isSupported)
                        archiveAlbumIds.Add(archiveAlbumId);
                }
            }
            return archiveAlbumIds.Contains(albumId);
        }
    }
}
