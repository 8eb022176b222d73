/*
 * Drives the elevator picking screen. It initializes every UI component from the interactor's game
 * state, shows the popup, and then either restores an interrupted flow through a child router or
 * plays the level-open animation before attaching input handlers. Pick, grab-and-go and info
 * requests each start one asynchronous operation and ignore repeats while it is still running.
 * Child router results decide whether the presenter completes (Exit) or keeps accepting input
 * (KeepPlaying). Failures route to ShowError, which completes the presenter once the error popup
 * closes, and disposal detaches handlers and deinitializes the components.
 */
using System;
using System.Threading.Tasks;
using Monosyne;
using SF.Common;
using SF.Common.UI;
using BRITEVEX.ElevatorMiniGame.BonusGame.Model;
using BRITEVEX.ElevatorMiniGame.Game.Common.Model;
using BRITEVEX.ElevatorMiniGame.Game.FeatureInfo.Router;
using BRITEVEX.ElevatorMiniGame.Game.PickingScreen.Presenter.Component.GrabAndGo;
using BRITEVEX.ElevatorMiniGame.Game.GrabAndGo.Router;
using BRITEVEX.ElevatorMiniGame.Game.PickingScreen.Interactor;
using BRITEVEX.ElevatorMiniGame.Game.PickingScreen.Model;
using BRITEVEX.ElevatorMiniGame.Game.PickingScreen.Presenter.Component.Background;
using BRITEVEX.ElevatorMiniGame.Game.PickingScreen.Presenter.Component.Info;
using BRITEVEX.ElevatorMiniGame.Game.PickingScreen.Presenter.Component.Inventory;
using BRITEVEX.ElevatorMiniGame.Game.PickingScreen.Presenter.Component.LevelBar;
using BRITEVEX.ElevatorMiniGame.Game.PickingScreen.Presenter.Component.LevelIndication;
using BRITEVEX.ElevatorMiniGame.Game.PickingScreen.Presenter.Component.PickZone;
using BRITEVEX.ElevatorMiniGame.Game.PickingScreen.Presenter.Component.Tooltip;
using BRITEVEX.ElevatorMiniGame.Game.PickingScreen.Presenter.Component.Transition;
using BRITEVEX.ElevatorMiniGame.Game.PickingScreen.Presenter.Flow;
using BRITEVEX.ElevatorMiniGame.Game.PickingScreen.View;
using BRITEVEX.ElevatorMiniGame.Game.Analytics;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Presenter;
using XLog;

namespace BRITEVEX.ElevatorMiniGame.Game.PickingScreen.Presenter
{
    internal class ElevatorMiniGamePresenter : PresenterBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(ElevatorMiniGamePresenter));
        private readonly IViewContext _viewContext;

        private readonly IElevatorMiniGamePopup _popup;
        private readonly IElevatorMiniGameInteractor _interactor;

        private readonly IElevatorMiniGameBackground _background;
        private readonly IElevatorMiniGamePickZone _pickZone;
        private readonly IElevatorMiniGameLevelBar _levelBar;
        private readonly IElevatorMiniGameInventory _inventory;
        private readonly IElevatorMiniGameLevelTransitionAnimation _levelTransitionAnimation;
        private readonly IElevatorMiniGameLevelIndication _levelIndication;
        private readonly IElevatorMiniGameGrabAndGo _grabAndGo;
        private readonly IElevatorMiniGameTooltip _tooltip;
        private readonly IElevatorMiniGameAnalytics _analytics;
        private readonly IElevatorMiniGameInfoButton _info;

        /// <summary>
        /// Holds the pick in progress; OnItemPicked ignores new picks until it completes, so a
        /// second tap cannot call Play while the first is awaited.
        /// </summary>
        private Task<Unit> _pickItemTask;
        private Task<Unit> _grabAndGoTask;
        /// <summary>
        /// Tracks the info router started by ShowInfo, so the info screen opens only once while it
        /// is already showing.
        /// </summary>
        private Task _infoTask;

        public ElevatorMiniGamePresenter(IViewContext viewContext, IElevatorMiniGamePopup popup,
            IElevatorMiniGameInteractor interactor,
            IElevatorMiniGameBackground background, IElevatorMiniGamePickZone pickZone,
            IElevatorMiniGameLevelBar levelBar, IElevatorMiniGameInventory inventory,
            IElevatorMiniGameLevelTransitionAnimation levelTransitionAnimation,
            IElevatorMiniGameLevelIndication levelIndication, IElevatorMiniGameGrabAndGo grabAndGo,
            IElevatorMiniGameTooltip tooltip,  IElevatorMiniGameAnalytics analytics, IElevatorMiniGameInfoButton info)
        {
             _viewContext = viewContext;

            _popup = popup;
            _interactor = interactor;

            _background = background;
            _pickZone = pickZone;
            _levelBar = levelBar;
            _inventory = inventory;
            _levelTransitionAnimation = levelTransitionAnimation;
            _levelIndication = levelIndication;
            _grabAndGo = grabAndGo;
            _tooltip = tooltip;
            _analytics = analytics;
            _info = info;
        }

        /// <summary>
        /// None of the chains started here are awaited, and the method returns a completed task at
        /// once, so initialization finishes before the popup, the restore router or the open
        /// animation are done.
        /// </summary>
        protected override Task OnInitialize()
        {
            
                Observable.FromAsync(InitializeComponents)
                          .Then(ShowPopup, DisposeToken)
                          .Catch(ShowError, Unit.Nothing, DisposeToken);

            // Runs alongside the popup chain; only one of the two branches attaches input
            // handlers, and the restore branch does so only when its router returns KeepPlaying.
            if (_interactor.ShouldRestoreGameFlow())
            {
                Observable.FromAsync(RestoreGameFlow)
                          .Catch(ShowError, Unit.Nothing, DisposeToken);
            }
            else
            {
                // Input handlers are attached only after the open animation resolves, so taps
                // during the animation reach no handler here; the info check runs after that.
                _levelTransitionAnimation.ShowOpenLevelAnimation(_interactor.GameState)
                                         .Then(Subscribe, DisposeToken)
                                         .Then(OnLevelOpenAnimationComplete, DisposeToken);
            }

            return Task.FromResult(Unit.Nothing);
        }

        protected override void OnDispose()
        {
            // Handlers are detached before components are deinitialized, so no pick or click
            // reaches a component that has already been torn down.
            Unsubscribe();
            DeinitializeComponents();
          
            _pickItemTask = null;
            _grabAndGoTask = null;
        }

        /// <summary>
        /// Reads the game state once and hands the same object to every component; the work is
        /// synchronous, and the completed task only satisfies Observable.FromAsync.
        /// </summary>
        private Task<Unit> InitializeComponents()
        {
            var gameState = _interactor.GameState;
            var levelInfo = _interactor.LevelsInfo;
            var levelType = _interactor.GetCurrentLevelType();

            LogLevelInfo("Start");

            _background.Initialize(gameState, levelType);
            _pickZone.Initialize(gameState, levelType);
            _levelBar.Initialize(gameState, levelInfo, DisposeToken);
            _inventory.Initialize(gameState);
            _levelTransitionAnimation.Initialize(gameState);
            _levelIndication.Initialize(gameState);
            _grabAndGo.Initialize(gameState, _interactor.IsGrabAndGoTutorial);
            _tooltip.Initialize(gameState);

            _info.Initialize();

            return Task.FromResult(Unit.Nothing);
        }

        /// <summary>
        /// Mirrors InitializeComponents, one Deinitialize call per component initialized there.
        /// </summary>
        private void DeinitializeComponents()
        {
            _background.Deinitialize();
            _pickZone.Deinitialize();
            _levelBar.Deinitialize();
            _inventory.Deinitialize();
            _levelTransitionAnimation.Deinitialize();
            _levelIndication.Deinitialize();
            _grabAndGo.Deinitialize();
            _tooltip.Deinitialize();
                      
            _info.DeInitialize();
        }

        private async Task<Unit> ShowPopup()
        {
            await _viewContext.ShowModal(_popup, DisposeToken);
            return Unit.Nothing;
        }

        /// <summary>
        /// Any result other than Exit or KeepPlaying leaves the presenter neither completed nor
        /// subscribed.
        /// </summary>
        private async Task<Unit> RestoreGameFlow()
        {
            var result = await AddChild<ElevatorMiniGameFlowRestoreRouter>()
                         .ObserveWithResult();
            switch (result)
            {
                case ElevatorMiniGameActionResult.Exit:
                    Complete();
                    break;
                case ElevatorMiniGameActionResult.KeepPlaying:
                    Subscribe();
                    break;
            }

            return Unit.Nothing;
        }

        private void OnLevelOpenAnimationComplete()
        {
            // Reached only on the animation path; the restore path never calls this.
            if (_interactor.ShouldShowInfo)
            {
                ShowInfo();
            }
        }

        private void OnItemPicked(int itemId)
        {
            if (_pickItemTask != null && !_pickItemTask.IsCompleted)
            {
                return;
            }

            _pickItemTask = PickItem(itemId);
        }

        /// <summary>
        /// Sequence: grab-and-go is set to the Picking step with no state, the pick zone
        /// anticipates the chosen item, the interactor plays it, then the pick result router
        /// decides what happens next. On KeepPlaying, grab-and-go is refreshed with the current
        /// state at WaitForPick and the new level is logged.
        /// </summary>
        private async Task<Unit> PickItem(int itemId)
        {
            try
            {
                _grabAndGo.ChangeAvailability(null, ElevatorMiniGamePickStep.Picking, _interactor.IsGrabAndGoTutorial);
                _pickZone.Anticipate(itemId);

                await _interactor.Play(itemId, DisposeToken);
                // The presenter may have completed while Play was awaited, for example through an
                // error popup, so no result router is opened after that.
                if (Completed)
                {
                    return Unit.Nothing;
                }

                switch (await AddChild<ElevatorMiniGamePickResultRouter>().ObserveWithResult())
                {
                    case ElevatorMiniGameActionResult.Exit:
                        Complete();
                        break;
                    case ElevatorMiniGameActionResult.KeepPlaying:
                        _grabAndGo.ChangeAvailability(_interactor.GameState,
                                                      ElevatorMiniGamePickStep.WaitForPick, _interactor.IsGrabAndGoTutorial);
                        LogLevelInfo("GotToNextLevel");
                        break;
                }
            }
            catch (Exception e)
            {
                // Any failure in the step, including in the routers, is logged and ends in the
                // error popup, which completes the mini-game.
                Log.Error("Failed play a step", e);
                ShowError();
            }

            return Unit.Nothing;
        }

        private async Task<Unit> GrabAndGo()
        {
            try
            {
                // Logged before the router opens, so the click is counted even when the router
                // later fails.
                _analytics.LogGrabAndGoClicked();
                var result = await AddChild<ElevatorMiniGameGrabAndGoRouter>().ObserveWithResult();
                if (Completed)
                {
                    return Unit.Nothing;
                }

                // Any non-Exit result keeps the handlers attached, so play continues on the same
                // screen.
                if (result == ElevatorMiniGameActionResult.Exit)
                {
                    Complete();
                }
            }
            catch (Exception e)
            {
                ShowError(e);
            }

            return Unit.Nothing;
        }

        /// <summary>
        /// Same single-operation guard as OnItemPicked, using _grabAndGoTask.
        /// </summary>
        private void OnGrabAndGoClicked()
        {
            if (_grabAndGoTask != null && !_grabAndGoTask.IsCompleted)
            {
                return;
            }

            _grabAndGoTask = GrabAndGo();
        }

        /// <summary>
        /// Shared by the open-animation path and the info button, so both respect the same guard.
        /// </summary>
        private void ShowInfo()
        {
            if (_infoTask != null && !_infoTask.IsCompleted)
            {
                return;
            }

            _infoTask = AddChild<ElevatorMiniGameInfoRouter>().Observe();
        }

        private void OnInfoClicked()
        {
            ShowInfo();
        }

        /// <summary>
        /// The exception, if any, is passed to the error presenter. When the error popup closes,
        /// the whole mini-game completes.
        /// </summary>
        private void ShowError(Exception exception = null)
        {
            // A child view context is created for the error presenter and disposed when it closes,
            // right before Complete ends the mini-game.
            var viewContext = _viewContext.CreateChild();
            AddChild<ErrorPresenter, IViewContext, Exception>(viewContext, exception)
                .Observe()
                .Then(() =>
                {
                    viewContext.Dispose();
                    Complete();
                }, DisposeToken);
        }

        /// <summary>
        /// Called from RestoreGameFlow on KeepPlaying or after the open animation, never from both
        /// in one initialization.
        /// </summary>
        private void Subscribe()
        {
            _pickZone.Pick += OnItemPicked;
            _grabAndGo.GrabAndGoClicked += OnGrabAndGoClicked;

            _info.InfoClicked += OnInfoClicked;
        }

        /// <summary>
        /// Called from OnDispose whether or not Subscribe ever ran.
        /// </summary>
        private void Unsubscribe()
        {
            _pickZone.Pick -= OnItemPicked;
            _grabAndGo.GrabAndGoClicked -= OnGrabAndGoClicked;

            _info.InfoClicked -= OnInfoClicked;
        }

        /// <summary>
        /// Reads level and type from the interactor at call time; called with "Start" it writes
        /// "Source: Start, Level: …, LevelType: …." with the current values.
        /// </summary>
        private void LogLevelInfo(string source)
        {
            var currentLevel = _interactor.GetCurrentLevel();
            var levelType = _interactor.GetCurrentLevelType();

            Log.Info($"Source: {source}, Level: {currentLevel}, LevelType: {levelType}.");
        }
    }
}
