/*
 * Presents the shiny challenge indication in the album. It adds a container node to the
 * indications container, asks the interactor to load challenge and hero game data, then creates
 * the view lazily and chooses one of its states. A countdown timer updates the countdown text on
 * each tick and reloads the data when it expires, so the view moves to a ready state on its own. A
 * click either launches the hero mini-game or opens the shiny challenge, with the overlay,
 * background sound and album force-closing lock set around it and restored afterwards. Any error
 * restores them too and shows an error presenter before this presenter completes.
 */
namespace BRITEVEX.SlotoCardsV2.Album.Album.Indications.ShinyChallenge.Presenter
{
    using System;
    using Monosyne.Ext;
    using System.Linq;
    using System.Threading.Tasks;
    using Analytics;
    using BackgroundSound.Interactor;
    using SF.Common;
    using SF.Common.Utils;
    using EventBus.Extensions.RemoteApi;
    using EventBusExtensions.Commands;
    using Viper.Extensions.ErrorHandlingV2.Presenter;
    using HeroGameCore.Api.Model;
    using Interactor;
    using Messaging;
    using Monosyne;
    using Monosyne.Scene.V3;
    using PuzzleCardGame.API.Commands;
    using BRITEVEX.ShinyChallenge.Api.Context;
    using View;
    using SF.Common.UI;
    using XLog;
    using Viper;
    using Common.View;
    using SF.Common.View;
    using SF.Common.UI.ViewContext;
    
    internal class AlbumShinyChallengeIndicationPresenter : PresenterBase
    {
        private static readonly Logger Logger = LogManager.Default.GetLogger(nameof(AlbumShinyChallengeIndicationPresenter));
        private readonly IAlbumShinyChallengeIndicationInteractor _interactor;
        private readonly IAlbumShinyIndicationViewProvider _viewProvider;
        private readonly IAlbumAnalytics _analytics;
        private readonly IIndicationsContainer _viewContainer;

        private readonly IViewContextRegister _register;
        private readonly IAlbumBackgroundSoundEventAggregator _eventAggregator;
        private readonly IViewContext _viewContext;
        private readonly GenericCommandProxy _commandProxy;
        private readonly CountDownTimer _timer;
        private readonly IOverlay _overlay;
        
        private IAlbumShinyChallengeIndicationView _view;
        private ShinyChallengeIndicationViewState _viewState;
        private IIndicationItem _indication;
        private const string ActivationSource = "ShinyIndication";
        private readonly ContainerNode _indicationContainer;

        public AlbumShinyChallengeIndicationPresenter(
            IAlbumShinyChallengeIndicationInteractor interactor,
            IAlbumShinyIndicationViewProvider viewProvider,
            IViewContext viewContext,
            IAlbumBackgroundSoundEventAggregator eventAggregator,
            GenericCommandProxy commandProxy,
            IAlbumAnalytics analytics,
            CountDownTimer timer,
            IOverlay overlay, 
            IIndicationsContainer viewContainer,
            IViewContextRegister register,
            Game game)
        {
            _interactor = interactor;
            _viewProvider = viewProvider;
            // The presenter owns this child context and disposes it in OnDispose; the mini-games
            // and the shiny challenge run inside it.
            _viewContext = viewContext.CreateChild();
            _eventAggregator = eventAggregator;
            _commandProxy = commandProxy;
            _analytics = analytics;
            _timer = timer;
            _overlay = overlay;
            _viewContainer = viewContainer;
            _register = register;
            _indicationContainer = new ContainerNode(game);
        }

        protected override async Task OnInitialize()
        {
            // When the feature is off, the container created in the constructor is disposed
            // because it will never be added.
            if (!_interactor.IsShinyChallengeEnabled)
            {
                _indicationContainer.DisposeIfNotNull();
                return;
            }

            _indication = _viewContainer.AddItem(_indicationContainer, 1);

            await UpdateIndicationView();

            // The container is added before the load so the view has a parent; if the loaded data
            // offers neither a challenge nor a game, it is removed again.
            if (!_interactor.HasChallenge && !_interactor.IsGameAvailable)
            {
                _viewContainer.RemoveItem(_indication);
            }

            // Subscribing after the first update lets the click handler attach to the view created
            // in InitializeView; if that update failed before the view was created, no click
            // handler is attached.
            Subscribe();
        }

        private void SetActive(bool isActive)
        {
            _view?.SetActive(isActive);
        }

        protected override void OnDispose()
        {
            _view?.DisposeIfNotNull();
            _interactor.SetAlbumLockForForceClosing(false);
            _viewContext.Dispose();
            Unsubscribe();

            if (_indication != null)
            {
                _viewContainer.RemoveItem(_indication);
                _indicationContainer.DisposeIfNotNull();
            }
        }

        private void OnIndicationClicked()
        {
            _analytics.AlbumShinyChallengeIndicationClicked();

            // FromAsync runs the click handling, and any exception it throws goes to OnException,
            // bound to DisposeToken.
            Observable.FromAsync(HandleIndicationClick)
                .Catch(OnException, DisposeToken);
        }

        private void OnTimerExpire()
        {
            // When the countdown reaches the activation time the data is reloaded, so the view can
            // switch to a ready state.
            UpdateIndicationView();
        }

        private Task<Unit> OnException(Exception e)
        {
            // Undoes the lock, sound and overlay changes HandleIndicationClick may have left set,
            // then shows an error presenter and completes this presenter once that one finishes.
            _interactor.SetAlbumLockForForceClosing(false);
            _eventAggregator.ToggleSound.Raise(true);
            
            _overlay.HideOverlay();
    
            return AddChild<ErrorPresenter>().Observe()
                .Then(Complete, DisposeToken);
        }

        private Task UpdateIndicationView()
        {
            return Observable.FromAsync(InitializeState)
                .Then(InitializeView, DisposeToken)
                .Catch(OnException, DisposeToken);
        }

        private Task<Unit> InitializeState()
        {
            // Hides the view while the data loads; InitializeView shows it again if there is
            // something to display.
            _view?.SetActive(false);
            return _interactor.InitializeChallenge(DisposeToken);
        }

        private void InitializeView()
        {
            if (_view == null)
            {
                _view = _viewProvider.ResolveView();
                _indicationContainer.AddChild(_view.Node);
            }

            var isVisible = _interactor.HasChallenge || _interactor.IsGameAvailable;
            SetActive(isVisible);

            if (!isVisible)
            {
                return;
            }

            if (_interactor.IsGameReady)
            {
                // A game that becomes ready while the challenge state was shown gets the swap
                // state, and otherwise the plain ready state; for example ShinyChallenge followed
                // by timer expiry gives ShinyChallengeGameSwap, while ShinyShowCountdown followed
                // by expiry gives GameReady.
                _viewState = _viewState == ShinyChallengeIndicationViewState.ShinyChallenge
                    ? ShinyChallengeIndicationViewState.ShinyChallengeGameSwap
                    : ShinyChallengeIndicationViewState.GameReady;

                _view.SetState(_viewState);
                return;
            }

            if (_interactor.HasChallenge)
            {
                _viewState = ShinyChallengeIndicationViewState.ShinyChallenge;
                _view.SetState(_viewState);
            }

            // The timer starts whenever the game is available but not yet ready, even alongside a
            // challenge, so its expiry still triggers a reload; the ticks change the text only in
            // the countdown state.
            if (_interactor.IsGameAvailable)
            {
                _timer.ResetAndStart(_interactor.GameReadyTime);

                if (!_interactor.HasChallenge)
                {
                    _viewState = ShinyChallengeIndicationViewState.ShinyShowCountdown;
                    _view.SetState(_viewState);
                }
            }
        }

        private void OnTimerTick(TimeSpan timeLeft)
        {
            if (_viewState != ShinyChallengeIndicationViewState.ShinyShowCountdown)
            {
                return;
            }

            // With an hour or more left the format is hh:mm, and below an hour it is mm:ss; for
            // example 1 h 30 min picks hh:mm and 45 min 10 s picks mm:ss.
            var formatting = new FormatTimeParameters.Builder().WithTimeFormat(@"hh\:mm").Build();
            if (timeLeft.TotalHours < 1)
            {
                formatting = new FormatTimeParameters.Builder().WithTimeFormat(@"mm\:ss").Build();
            }
            var timeString = timeLeft.Ticks.FormatTimeToEnd(formatting);

            _view.SetCountdown(timeString);
        }

        private async Task<Unit> HandleIndicationClick()
        {
            // A ready game takes priority over the challenge; the overlay stays up and sound stays
            // off for the whole game, and the view is refreshed afterwards only if the presenter
            // has not completed.
            if (_interactor.IsGameReady)
            {
                _timer.Stop();
                _overlay.ShowOverlay();
                _eventAggregator.ToggleSound.Raise(false);
                _interactor.SetAlbumLockForForceClosing(true);
                await PlayMiniGame(_interactor.HeroId);
                _interactor.SetAlbumLockForForceClosing(false);

                _eventAggregator.ToggleSound.Raise(true);
                _overlay.HideOverlay();
                if (!Completed)
                {
                    UpdateIndicationView();
                }
                return Unit.Nothing;
            }

            if (_interactor.HasChallenge)
            {
                _timer.Stop();
                _eventAggregator.ToggleSound.Raise(false);
                _overlay.ShowOverlay();
                var isArchivedAlbum = await _interactor.IsAlbumArchived(_interactor.RegularAlbumId, DisposeToken);
                _overlay.HideOverlay();

                // If the presenter was disposed during the archive check, the challenge is not
                // opened.
                if (DisposeToken.IsCancellationRequested)
                {
                    return Unit.Nothing;
                }

                _interactor.SetAlbumLockForForceClosing(true);
                // Unlike the game branch, the overlay is already hidden here, and the challenge
                // runs with the album locked against force closing.
                var context = new ShinyChallengeContext(_viewContext, _interactor.RegularAlbumId, _interactor.ChallengeAlbumId, 0, ShinyChallengeNavigationState.Default, isArchivedAlbum);
                await _commandProxy.Execute("BRITEVEX.ShinyChallenge", "ShinyChallenge", context);
                _interactor.SetAlbumLockForForceClosing(false);
                _eventAggregator.ToggleSound.Raise(true);

                if (!Completed)
                {
                    UpdateIndicationView();
                }
            }

            return Unit.Nothing;
        }

        private Task<Unit> PlayMiniGame(int heroId)
        {
            // Heroes listed as elevator mini-game heroes play that game; every other hero id goes
            // to the puzzle game.
            if (ElevatorMiniGame.Api.Constants.ElevatorMiniGameHeroId.SupportedHeroIds.Contains(heroId))
            {
                return PlayElevatorMiniGame();
            }
            return _interactor.PlayPuzzleGame(_viewContext, DisposeToken);
        }

        private async Task<Unit> PlayElevatorMiniGame()
        {
            // The lock on the view context is held for the whole elevator game and released when
            // the using block ends; only its id is passed on.
            using (var viewContext = await _viewContext.Lock())
            {
                await _interactor.PlayElevatorMiniGame(viewContext.Id);
            }
            return Unit.Nothing;
        }

        private void Subscribe()
        {
            _timer.Expire += OnTimerExpire;
            _timer.Tick += OnTimerTick;

            if (_view != null)
            {
                _view.IndicationClicked += OnIndicationClicked;
            }
        }

        private void Unsubscribe()
        {
            _timer.Expire -= OnTimerExpire;
            _timer.Tick -= OnTimerTick;

            if (_view != null)
            {
                _view.IndicationClicked -= OnIndicationClicked;
            }
        }
    }
}
