/*
 * Runs the data side of the completed-album loading screen. The presenter calls
 * CheckAlbumCompletedParameters first, then LoadAssets and LoadAlbumCompletionInfo together.
 * LoadAlbumCompletionInfo loads album data, then shiny info, optionally refreshes bonuses, builds
 * the infos through the factory and hands them to the load handler facade. It checks the stop
 * token after each awaited step and returns false as soon as it is set.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.SlotoCardsV2.AlbumCompleted.Api.Context;
using BRITEVEX.SlotoCardsV2.AlbumCompleted.Common.Factory;
using BRITEVEX.SlotoCardsV2.AlbumCompleted.Common.Model;
using BRITEVEX.SlotoCardsV2.AlbumCompleted.Common.Service;
using BRITEVEX.SlotoCardsV2.AlbumCompleted.Loading.Common;
using BRITEVEX.SlotoCardsV2.Album.Shiny.Model;
using XLog;

namespace BRITEVEX.SlotoCardsV2.AlbumCompleted.Loading.Interactor
{
    internal class AlbumCompletedLoadingInteractor : IAlbumCompletedLoadingInteractor
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("AlbumCompletedLoadingInteractor");
        private readonly IRemoteAssetsHandler _assetsHandler;
        private readonly IAlbumCompletionBonusService _completionBonusService;

        private readonly IAlbumCompletedInfoLoader _albumCompletedInfoLoader;
        private readonly IAlbumCompletedInfoFactory _albumCompletedInfoFactory;

        private readonly IAlbumCompletedLoadHandlerFacade _loadingAlbumCompletedLoadHandler;

        public AlbumCompletedLoadingInteractor(IRemoteAssetsHandler assetsManager,
                                               IAlbumCompletionBonusService completionBonusService,
                                               IAlbumCompletedInfoLoader albumCompletedInfoLoader,
                                               IAlbumCompletedInfoFactory albumCompletedInfoFactory,
                                               IAlbumCompletedLoadHandlerFacade loadingAlbumCompletedLoadHandler)
        {
            _assetsHandler = assetsManager;
            _completionBonusService = completionBonusService;

            _albumCompletedInfoLoader = albumCompletedInfoLoader;
            _albumCompletedInfoFactory = albumCompletedInfoFactory;

            _loadingAlbumCompletedLoadHandler = loadingAlbumCompletedLoadHandler;
        }

        /// <summary>
        /// True only for non-null parameters with at least one completed album; an empty array
        /// counts as nothing to show.
        /// </summary>
        public bool CheckAlbumCompletedParameters(AlbumCompletedParameters parameters)
        {
            return parameters != null
                   && parameters.CompletedAlbums != null
                   && parameters.CompletedAlbums.Length > 0;
        }

        public Task<bool> LoadAssets(CancellationToken stopToken)
        {
            return _assetsHandler.RequestAndWait(AlbumCompletedAssetsTag.AlbumCompletedTag, stopToken);
        }

        /// <summary>
        /// The steps must stay in this order: album data and shiny info feed the factory, and any
        /// bonus refresh must finish before the factory asks HasBonus for restricted albums.
        /// </summary>
        public async Task<bool> LoadAlbumCompletionInfo(AlbumCompletedParameters parameters, CancellationToken stopToken)
        {
            await _albumCompletedInfoLoader.LoadAlbumsInfo(parameters.CompletedAlbums, stopToken);
            if (stopToken.IsCancellationRequested)
            {
                return false;
            }
            
            ShinyInfo shinyInfo = await _albumCompletedInfoLoader.LoadShinyInfo();
            if (stopToken.IsCancellationRequested)
            {
                return false;
            }

            if (parameters.RefreshBonuses)
            {
                await RefreshBonuses(parameters.CompletedAlbums, stopToken);
                if (stopToken.IsCancellationRequested)
                {
                    return false;
                }
            }
            
            // The factory returns null only on cancellation, which the next check catches, so the
            // facade always receives an array.
            AlbumCompletedInfo[] albumCompletions = await _albumCompletedInfoFactory.BuildAlbumCompletionInfos(parameters.CompletedAlbums, shinyInfo, stopToken);
            if (stopToken.IsCancellationRequested)
            {
                return false;
            }

            // Returns true even when some or all albums were skipped by the factory.
            _loadingAlbumCompletedLoadHandler.HandleCompletedAlbums(albumCompletions);

            return true;
        }
        
        /// <summary>
        /// Refreshes key by key and stops at the first key whose refresh returns true, so later
        /// keys are not refreshed. For keys A, B and C, where A returns false and B true, C is
        /// never passed. Cancellation is tested only after a false result.
        /// </summary>
        private async Task<Unit> RefreshBonuses(AlbumCompletedKeyInfo[] albumCompletedKeys, CancellationToken stopToken)
        {
            foreach (var albumCompletedKey in albumCompletedKeys)
            {
                if (await _completionBonusService.RefreshIfMissing(albumCompletedKey.AlbumId, albumCompletedKey.Iteration))
                {
                    break;
                }

                if (stopToken.IsCancellationRequested)
                {
                    return Unit.Nothing;
                }    
            }
            
            return Unit.Nothing;
        }
    }
}
