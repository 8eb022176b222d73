/*
 * Coordinates ace progress loading and the lookups that depend on it. LoadAceChallenge runs only
 * when the event brought new ace cards. It starts the view data build and the album's asset load
 * together and tracks their combined task. The progress, background, spin holder and asset-status
 * getters await every tracked task first, so they read storage after pending loads finish. The
 * class also reads the spin balance through the generic proxy and checks a configured list of
 * album ids. It decides whether new ace cards exist, mapping shiny albums back to their regular
 * album.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using DynamicConfig;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.SlotoCardsV2.Album.Common.Command;
using BRITEVEX.SlotoCardsV2.Album.Common.Model;
using BRITEVEX.SlotoCardsV2.Album.Shiny.Model;
using BRITEVEX.SlotoCardsV2.Album.Shiny.Provider;
using BRITEVEX.SlotoCardsV2.AceChallenge.Service;
using BRITEVEX.SlotoCardsV2.AceChallenge.Storage;
using BRITEVEX.SlotoCardsV2.AceChallenge.Command;
using BRITEVEX.SlotoCardsV2.AceChallenge.Common.Helper;
using BRITEVEX.SlotoCardsV2.AceChallenge.Model;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Loader;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Messaging.Model;


namespace BRITEVEX.SlotoCardsV2.AceChallenge.Interactor
{
    public class AceProgressInteractor : IAceProgressInteractor
    {
        private readonly IAceChallengeStorage _storage;
        private readonly ILoadAceAssetsCommand _loadAceAssets;
        private readonly IAceChallengeAssetsStorage _assetsStorage;
        private readonly IAffectedCardsLoader _affectedCardsLoader;
        private readonly GenericCommandProxy _cmdProxy;
        private readonly IGetAceChallengeViewDataCommand _getAceChallengeViewDataCommand;
        private readonly IAlbumInfoProvider _albumInfoProvider;
        private readonly IShinyInfoProvider _shinyInfoProvider;
        private readonly ILoadAlbumCommand _loadAlbumCommand;
        /// <summary>
        /// Album ids read once from dynamic config at construction; WithMementos checks membership
        /// against them.
        /// </summary>
        private readonly int[] _albumsWithAceChallengeMementos;

        /// <summary>
        /// Result of the most recent asset load to complete; false until a load completes.
        /// </summary>
        private bool _assetsLoaded;

        /// <summary>
        /// Loads in flight; every getter except GetSpinBalance awaits all of them before reading
        /// storage.
        /// </summary>
        private readonly List<Task> _pendingTasks = new List<Task>();

        public AceProgressInteractor(
            [JetBrains.Annotations.NotNull] IAceChallengeStorage storage,
            [JetBrains.Annotations.NotNull] IGetAceChallengeViewDataCommand getAceChallengeViewDataCommand,
            [JetBrains.Annotations.NotNull] ILoadAceAssetsCommand loadAceAssets,
            [JetBrains.Annotations.NotNull] IAceChallengeAssetsStorage assetsStorage, 
            [JetBrains.Annotations.NotNull] IAffectedCardsLoader affectedCardsLoader,
            [JetBrains.Annotations.NotNull] IAlbumInfoProvider albumInfoProvider,
            [JetBrains.Annotations.NotNull] GenericCommandProxy cmdProxy,
            [JetBrains.Annotations.NotNull] IDynamicConfig dynamicConfig,
            [JetBrains.Annotations.NotNull] IShinyInfoProvider shinyInfoProvider, 
            [JetBrains.Annotations.NotNull] ILoadAlbumCommand loadAlbumCommand)
        {
            _storage = storage;
            _getAceChallengeViewDataCommand = getAceChallengeViewDataCommand;
            _loadAceAssets = loadAceAssets;
            _assetsStorage = assetsStorage;
            _affectedCardsLoader = affectedCardsLoader;
            _cmdProxy = cmdProxy;
            _shinyInfoProvider = shinyInfoProvider;
            _loadAlbumCommand = loadAlbumCommand;
            _albumInfoProvider = albumInfoProvider;
            _albumsWithAceChallengeMementos = dynamicConfig.GetArrayOf<int>("collectibles:albums_with_ace_challenge_indication");
        }

        public async Task<Monosyne.Unit> LoadAceChallenge(
            CardsReceivedEventArgs eventArgs)
        {
            var cards = await _affectedCardsLoader.GetAffectedCards(eventArgs);
            // Returns without loading anything when no card in the batch is both new and ace.
            if (cards.Count(p => p.IsNew && p.IsAceCard) == 0)
                return Monosyne.Unit.Nothing;
            var albumId = AlbumTools.GetAlbumId(eventArgs, cards);
            var albumInfo = await _albumInfoProvider.GetAlbumInfo(albumId);
            // Missing album info falls back to iteration 0, which goes to the view data command as
            // the completion count.
            var albumIteration = albumInfo?.Iteration ?? 0;
            var getAceChallengeViewData = _getAceChallengeViewDataCommand.Execute(eventArgs, false, albumIteration);
            var loadAlbumTask = _loadAceAssets.Load(
                albumId, 
                CancellationToken.None);

            // Both tasks run concurrently. The view data result is not used here; the command
            // records it in progress storage for GetProgressViewData to read.
            var commonTask = Task.WhenAll(getAceChallengeViewData, loadAlbumTask);
            _pendingTasks.Add(commonTask);
            try
            {
                await commonTask;
            
                // Reading Result does not block here because WhenAll has already completed.
                _assetsLoaded = loadAlbumTask.Result;
            }
            finally
            {
                // The task leaves the list whether it succeeded or threw, so later getters do not
                // keep waiting on a finished load.
                _pendingTasks.Remove(commonTask);    
            }
            return Monosyne.Unit.Nothing;
        }

        public async Task<AceProgressViewData> GetProgressViewData(
            CardsReceivedEventArgs eventArgs)
        {
            // WhenAll snapshots the list at call time, so loads started afterwards are not
            // awaited. An empty list completes at once, and a faulted load rethrows to the caller
            // here.
            await Task.WhenAll(_pendingTasks);
            return _storage.GetProgressViewData(eventArgs);
        }

        public async Task<Stream> GetBackground(int albumId)
        {
            await Task.WhenAll(_pendingTasks);
            return _assetsStorage.GetBackgroundImage(albumId);
        }

        public async Task<Stream> GetSpinHolder(int albumId)
        {
            await Task.WhenAll(_pendingTasks);
            return _assetsStorage.GetSpinHolder(albumId);
        }

        /// <summary>
        /// Not gated on pending loads; it queries the remote balance directly.
        /// </summary>
        public Task<int> GetSpinBalance(int albumId)
        {
            return _cmdProxy.Execute<int, int>("BRITEVEX.AceMachine", "GetAceMachineBalance", albumId);
        }

        public async Task<bool> LoadAssets()
        {
            await Task.WhenAll(_pendingTasks);
            return _assetsLoaded;
        }
        
        public bool WithMementos(int albumId)
        {
            // Linear scan over the configured ids.
            return _albumsWithAceChallengeMementos.Contains(albumId);
        }

        /// <summary>
        /// Cancellation is checked after each await and reported as false.
        /// </summary>
        public async Task<bool> CheckIfHasNewAceCards(int albumId, CardState[] cards, CancellationToken ct)
        {
            var shinyInfo = await _shinyInfoProvider.GetShinyInfo();
            if (ct.IsCancellationRequested) return false;

            //albumId can be shiny
            var isRegular = shinyInfo.AlbumsInfo.ContainsRegular(albumId);
            // Result for a regular album: whether any card is both ace and new.
            var hasNewAceCards = cards.Any(p => p.IsAceCard && p.IsNew);
            // An id that is neither regular nor found as a shiny id keeps the plain ace-and-new
            // result.
            if (!isRegular)
            {
                //not regular = must be shiny
                if (shinyInfo.AlbumsInfo.TryGetByShinyId(albumId, out var shinyAlbumInfo))
                {
                    // Loads the matching regular album so each shiny card's regular counterpart
                    // can be checked for its count.
                    var regularAlbum = await _loadAlbumCommand.Execute(shinyAlbumInfo.RegularAlbumId, -1, false, false, false);
                    if (ct.IsCancellationRequested) return false;
                
                    hasNewAceCards = cards.Any(p =>
                    {
                        if (!p.IsAceCard || !p.IsNew) return false;
                        // A new shiny ace card with no regular counterpart in the map counts as
                        // new.
                        if (!shinyAlbumInfo.ShinyCardsMap.TryGetByShinyId(p.Id, out var regularCardId))
                            return true;
                        
                        // A null regular card makes the comparison false, so that card does not
                        // count as new.
                        var regularCard = regularAlbum.GetCard(regularCardId.RegularCardId);
                        //if the card is locked, it's actually new
                        return regularCard?.Count == 0;
                    });
                }
            }

            return hasNewAceCards;
        }
    }
}
