/*
 * Holds the shiny challenge state for the current album and loads it in two steps. First, shiny
 * info from the shiny command gives the challenge album id mapped to the regular album. Then the
 * hero game core supplies the hero game for the album that hosts the mini-game. The presenter
 * reads the resulting properties to pick a view state and calls the play methods to launch the
 * puzzle game or the elevator mini-game for the loaded hero. It also checks whether an album is
 * archived and sets the stored album force-closing lock.
 */
namespace BRITEVEX.SlotoCardsV2.Album.Album.Indications.ShinyChallenge.Interactor
{
    using System;
    using System.Threading;
    using System.Threading.Tasks;
    using Archive.Provider;
    using SlotoCardsV2.Album.Common.Storage;
    using HeroGameCore.Api.Model;
    using HeroGameCore.Api.Parameters;
    using Segmentation.API;
    using Shiny.Command;
    using ElevatorMiniGame.Api.Model;
    using ElevatorMiniGame.Api.Parameters;
    using PuzzleCardGame.API.Commands;        
    using SF.Common.UI;
    using SF.Common.Time;
    using EventBus.Extensions.RemoteApi;
    using EventBusExtensions.Commands;
    using Album.Storage;
    using Monosyne;
    using DynamicConfig;

    public class AlbumShinyChallengeIndicationInteractor : IAlbumShinyChallengeIndicationInteractor
    {
        private const string ActivationSource = "ShinyChallengeIndication";
        private readonly IFeatureProvider _featureProvider;
        private readonly ICollectionInfo _collectionInfo;
        private readonly ILoadShinyInfoCommand _loadShinyInfoCommand;
        private readonly GenericCommandProxy _commandProxy;
        private readonly IDateTimeService _dateTimeService;
        private readonly IArchivedAlbumsProvider _archivedAlbumsProvider;
        private readonly ICollectionAlbumStorage _collectionAlbumStorage;
        private HeroGameInfo _heroInfo;
        private int _maxSupportedAlbumWithShinyCollection;

        public AlbumShinyChallengeIndicationInteractor(
            IFeatureProvider featureProvider,
            ICollectionInfo collectionInfo,
            ILoadShinyInfoCommand loadShinyInfoCommand,
            GenericCommandProxy commandProxy,
            IDateTimeService dateTimeService,
            IArchivedAlbumsProvider archivedAlbumsProvider,
            ICollectionAlbumStorage collectionAlbumStorage,
            IDynamicConfig dynamicConfig)
        {
            _featureProvider = featureProvider;
            _collectionInfo = collectionInfo;
            _loadShinyInfoCommand = loadShinyInfoCommand;
            _commandProxy = commandProxy;
            _dateTimeService = dateTimeService;
            _archivedAlbumsProvider = archivedAlbumsProvider;
            _collectionAlbumStorage = collectionAlbumStorage;

            ChallengeAlbumId = -1;
            _maxSupportedAlbumWithShinyCollection = -1;

            // The config value caps which challenge album ids count as supported; HasChallenge
            // compares against the value read here.
            dynamicConfig.TryGet("collectibles:max_supported_album_with_shiny_collection", out _maxSupportedAlbumWithShinyCollection);
        }

        public bool IsShinyChallengeEnabled => _featureProvider.IsFeatureIdEnabled(GameFeatureString.ShinyChallenge);

        /// <summary>
        /// Reads _heroInfo without a null check, so it throws a NullReferenceException until a hero
        /// game has been loaded; HasActiveHero tells whether one is.
        /// </summary>
        public int HeroId => _heroInfo.Id;

        public bool HasActiveHero => _heroInfo != null;

        public int RegularAlbumId => _collectionInfo.AlbumId;

        public int ChallengeAlbumId { get; private set; }

        /// <summary>
        /// A challenge exists only for an id from 1 up to the configured maximum; for example with
        /// a maximum of 20, id 20 counts and id 21 does not, and the initial -1 never does.
        /// </summary>
        public bool HasChallenge => ChallengeAlbumId > 0 && ChallengeAlbumId <= _maxSupportedAlbumWithShinyCollection;

        public bool IsGameAvailable => _heroInfo != null && _heroInfo.Availability == HeroAvailability.Available;

        /// <summary>
        /// Ready means available with the activation time already passed in UTC; for example
        /// activation at 10:00 with the clock at 09:30 is available but not ready, and
        /// GameReadyTime is the time to count down to.
        /// </summary>
        public bool IsGameReady => IsGameAvailable && _heroInfo.ActivationTime <= _dateTimeService.UtcNow();

        public DateTime GameReadyTime => _heroInfo.ActivationTime;

        public async Task<Unit> InitializeChallenge(CancellationToken cancellationToken)
        {
            // The hero game is loaded only after the shiny info succeeded, because
            // GetAlbumWithMinigame may need the ChallengeAlbumId set there; on failure or
            // cancellation the previous _heroInfo is kept.
            var isChallengeInfoReceived = await InitializeShinyChallengeInternal();
            if (!isChallengeInfoReceived || cancellationToken.IsCancellationRequested)
            {
                return Unit.Nothing;
            }

            await InitializeShinyGameInternal(cancellationToken);
            return Unit.Nothing;
        }

        private async Task<bool> InitializeShinyChallengeInternal()
        {
            var info = await _loadShinyInfoCommand.Execute();

            // A null result and a regular album absent from the shiny album list both leave
            // ChallengeAlbumId unchanged and report false.
            if (info == null)
            {
                return false;
            }
            if (info.AlbumsInfo.TryGetByRegularId(_collectionInfo.AlbumId, out var albumData))
            {
                ChallengeAlbumId = albumData.ShinyAlbumId;
                return true;
            }

            return false;
        }

        private async Task<bool> InitializeShinyGameInternal(CancellationToken cancellationToken)
        {
            var parameters = new GetHeroGameInfoParameters(new GetHeroGameInfoParameters.AlbumCriteria(GetAlbumWithMinigame()), false);
            _heroInfo = await _commandProxy.Execute<HeroGameInfo, GetHeroGameInfoParameters>(
                "BRITEVEX.HeroGameCore",
                "HeroGameGetHeroInfo",
                parameters);
            return IsGameReady;
        }

        private int GetAlbumWithMinigame()
        {
            // For album id 14 the mini-game is looked up by the challenge album id; every other
            // album uses its regular album id.
            if (_collectionInfo.AlbumId == 14)
            {
                return ChallengeAlbumId;
            }

            return _collectionInfo.AlbumId;
        }

        public async Task<Unit> PlayPuzzleGame(IViewContext viewContext, CancellationToken stopToken)
        {
            // Both play methods read _heroInfo, so they need a loaded hero game; the hero id and
            // game type come from the last successful hero load.
            var parameters = new ActivateWithRestorePuzzleGameParameters(_heroInfo.Id, ActivationSource, viewContext, stopToken);
            await _commandProxy.Execute(
                "BRITEVEX.PuzzleCardGame",
                "ActivateWithRestorePuzzleGame",
                parameters);
            return Unit.Nothing;
        }

        public async Task<Unit> PlayElevatorMiniGame(string viewContextId)
        {
            var request = new ElevatorMiniGamePlayParameters(viewContextId, _heroInfo.Id, _heroInfo.GameType, ActivationSource, ElevatorMiniGamePlayMode.Challenge);
            await _commandProxy.Execute("BRITEVEX.ElevatorMiniGame", "ShowElevatorMiniGame", request);
            return Unit.Nothing;
        }

        public Task<bool> IsAlbumArchived(int regularAlbumId, CancellationToken cancellationToken)
        {
            return _archivedAlbumsProvider.IsAlbumArchived(regularAlbumId, cancellationToken);
        }

        public void SetAlbumLockForForceClosing(bool value)
        {
            _collectionAlbumStorage.RegularAlbumStorage.IsAlbumLockedForForceClosing.Set(value);
        }
    }
}
