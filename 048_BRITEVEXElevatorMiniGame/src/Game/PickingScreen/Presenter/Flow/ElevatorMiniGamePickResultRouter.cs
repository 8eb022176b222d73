/*
 * Handles the outcome of a single pick and completes with the action result for the parent. A bomb
 * pick reveals the pick, hides the main elements and shows the bomb result router, then runs the
 * lose router if that result is Exit. A pick that finishes the last level reveals it, adds the
 * reward, closes the level, shows the shows-over screen and returns Exit. Any other pick reveals
 * it, adds the reward, moves to the next stage behind a close and open transition and returns
 * KeepPlaying. Errors from any flow open the error presenter, and the router then completes with
 * Exit.
 */
using System;
using System.Threading.Tasks;
using Monosyne;
using SF.Common;
using BRITEVEX.ElevatorMiniGame.BonusGame.Model;
using BRITEVEX.ElevatorMiniGame.Game.BombScreen.Presenter.Flow;
using BRITEVEX.ElevatorMiniGame.Game.Common.Model;
using BRITEVEX.ElevatorMiniGame.Game.PickingScreen.Interactor;
using BRITEVEX.ElevatorMiniGame.Game.PickingScreen.Presenter.Component.Background;
using BRITEVEX.ElevatorMiniGame.Game.PickingScreen.Presenter.Component.Inventory;
using BRITEVEX.ElevatorMiniGame.Game.PickingScreen.Presenter.Component.LevelBar;
using BRITEVEX.ElevatorMiniGame.Game.PickingScreen.Presenter.Component.LevelIndication;
using BRITEVEX.ElevatorMiniGame.Game.PickingScreen.Presenter.Component.PickZone;
using BRITEVEX.ElevatorMiniGame.Game.PickingScreen.Presenter.Component.Transition;
using BRITEVEX.ElevatorMiniGame.Game.PickingScreen.View;
using BRITEVEX.ElevatorMiniGame.Game.ShowsOverScreen.Presenter;
using BRITEVEX.ElevatorMiniGame.Game.TutorialEndPopup.Presenter;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Presenter;
using XLog;
using PaymentPageTemplate.API;
using BRITEVEX.ElevatorMiniGame.Game.PickingScreen.Presenter.Component.Tooltip;

namespace BRITEVEX.ElevatorMiniGame.Game.PickingScreen.Presenter.Flow
{
    internal class ElevatorMiniGamePickResultRouter : PresenterBase<ElevatorMiniGameActionResult>
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(ElevatorMiniGamePickResultRouter));

        private readonly IElevatorMiniGameInteractor _interactor;
        private readonly IElevatorMiniGamePopup _mainView;
        private readonly IElevatorMiniGameBackground _background;
        private readonly IElevatorMiniGamePickZone _pickZone;
        private readonly IElevatorMiniGameLevelBar _levelBar;
        private readonly IElevatorMiniGameInventory _inventory;
        private readonly IElevatorMiniGameLevelTransitionAnimation _levelTransitionAnimation;
        private readonly IElevatorMiniGameLevelIndication _levelIndication;
        private readonly IElevatorMiniGameTooltip _tooltip;
        private readonly IPaymentPageTemplateService _service;

        public ElevatorMiniGamePickResultRouter(
            IElevatorMiniGameInteractor interactor,
            IElevatorMiniGameBackground background,
            IElevatorMiniGamePickZone pickZone,
            IElevatorMiniGameLevelBar levelBar,
            IElevatorMiniGameInventory inventory,
            IElevatorMiniGameLevelTransitionAnimation levelTransitionAnimation,
            IElevatorMiniGameLevelIndication levelIndication,
            IPaymentPageTemplateService service,
            IElevatorMiniGamePopup mainView,
            IElevatorMiniGameTooltip tooltip)
        {
            _interactor = interactor;
            _interactor = interactor;
            _background = background;
            _pickZone = pickZone;
            _levelBar = levelBar;
            _inventory = inventory;
            _levelTransitionAnimation = levelTransitionAnimation;
            _levelIndication = levelIndication;
            _tooltip = tooltip;
            _service = service;
            _mainView = mainView;
        }

        protected override Task OnInitialize()
        {
            // The flow runs without being awaited; OnInitialize returns a completed task and the
            // flow's result is passed to Complete when its chain finishes.
            Observable.FromAsync(() => ShowPickResult())
                      .Then(Complete, DisposeToken)
                      .Catch(ShowError, Unit.Nothing, DisposeToken);

            return Task.FromResult(Unit.Nothing);
        }

        protected override void OnDispose()
        {
        }

        /// <summary>
        /// Lose flow runs only for Exit; KeepPlaying and Nothing pass through unchanged.
        /// </summary>
        private async Task<ElevatorMiniGameActionResult> LoseFlow(ElevatorMiniGameActionResult result)
        {
            if (result == ElevatorMiniGameActionResult.Exit)
            {
                await AddChild<ElevatorMiniGameLoseRouter>().Observe();
            }

            return result;
        }

        private Task<ElevatorMiniGameActionResult> ShowPickResult()
        {
            // The bomb check comes first, so a bomb on the last level follows the bomb flow and
            // never reaches the win flow.
            if (_interactor.IsSelectedItemWithBomb())
            {
                return Observable
                    .FromAsync(() => BombFlow())
                    .Then(LoseFlow, DisposeToken);
            }

            if (_interactor.IsLastLevelFinished())
            {
                return WinFlow();
            }

            return ContinueFlow();
        }

        private Task<ElevatorMiniGameActionResult> ContinueFlow()
        {
            Log.Info(nameof(ContinueFlow));

            // Each step starts only after the previous task finishes: the pick is revealed, then
            // the reward is added, then the next stage is shown.
            return _pickZone.ShowPickResult(_interactor.GameState)
                    .Then(_ => _inventory.AddReward(_interactor.GameState), DisposeToken)
                    .Then(_ => ShowNextStage(), DisposeToken)
                    .Then(_ => ElevatorMiniGameActionResult.KeepPlaying, DisposeToken);
        }

        private Task<ElevatorMiniGameActionResult> WinFlow()
        {
            Log.Info(nameof(WinFlow));

            // Unlike the continue flow, the level is closed and not reopened, because the
            // shows-over screen follows and the router then exits.
            return _pickZone.ShowPickResult(_interactor.GameState)
                .Then(_ => _inventory.AddReward(_interactor.GameState), DisposeToken)
                .Then(_ => _levelTransitionAnimation.ShowCloseLevelAnimation(_interactor.GameState), DisposeToken)
                .Then(_ => ShowShowsOverScreen(), DisposeToken)
                .Then(_ => ElevatorMiniGameActionResult.Exit, DisposeToken);
        }

        private async Task<ElevatorMiniGameActionResult> BombFlow()
        {
            Log.Info(nameof(BombFlow));

            // After each await, Completed is checked so that a router already completed, for
            // example by ShowError, returns Nothing without changing views.
            await _pickZone.ShowPickResult(_interactor.GameState);
            if (Completed)
            {
                return ElevatorMiniGameActionResult.Nothing;
            }

            // The main elements are hidden while the bomb result router is shown and are restored
            // only on KeepPlaying.
            _mainView.HideElements();

            ElevatorMiniGameActionResult pickerResult = await AddChild<ElevatorMiniGameBombResultRouter>().ObserveWithResult();
            if (Completed)
            {
                return ElevatorMiniGameActionResult.Nothing;
            }

            // KeepPlaying rebuilds the same stage without transitions or level-bar changes; Exit
            // and other results return as they are and stop the picking.
            if (pickerResult == ElevatorMiniGameActionResult.KeepPlaying)
            {
                _mainView.ShowElements();
                ShowExistingStage();
            }

            return pickerResult;
        }

        /// <summary>
        /// The level type is read once before the close animation and reused for both the pick zone
        /// and the background, so both get the same value even if the interactor's answer changes
        /// during the chain.
        /// </summary>
        private Task<Unit> ShowNextStage()
        {
            string levelType = _interactor.GetCurrentLevelType();
            // Everything between the close and open animations runs while the level is closed, so
            // stage, level bar, indication, background and tooltip are swapped out of sight. For
            // example, at the tutorial's end the popup appears after the new stage is built but
            // before the level reopens.
            return _levelTransitionAnimation.ShowCloseLevelAnimation(_interactor.GameState)
                .Then(() => _pickZone.NewStage(_interactor.GameState, levelType), DisposeToken)
                .Then(() => ShowNewStageInfo(), DisposeToken)
                .Then(() => _levelBar.GoToTheNextLevel(_interactor.GameState), DisposeToken)
                .Then(() => _levelIndication.SetLevelIndication(_interactor.GameState), DisposeToken)
                .Then(() => _background.UpdateScene(_interactor.GameState, levelType), DisposeToken)
                .Then(() => _tooltip.Update(_interactor.GameState), DisposeToken)
                .Then(() => _levelTransitionAnimation.ShowOpenLevelAnimation(_interactor.GameState), DisposeToken);
        }

        /// <summary>
        /// Rebuilds the current stage directly, with no transition, no level-bar change and no
        /// tutorial popup.
        /// </summary>
        private void ShowExistingStage()
        {
            string levelType = _interactor.GetCurrentLevelType();
            _pickZone.NewStage(_interactor.GameState, levelType);
        }

        private async Task<Unit> ShowShowsOverScreen()
        {
            await AddChild<ElevatorMiniGameShowsOverScreenPresenter>().Observe();
            return Unit.Nothing;
        }

        private async Task<Unit> ShowNewStageInfo()
        {
            // The tutorial-end popup is shown only when the interactor flags it, and the stage
            // transition waits until the popup closes.
            if (_interactor.IsTutorialEnd)
            {
                await AddChild<ElevatorMiniGameTutorialEndPopupPresenter>().Observe();
            }

            return Unit.Nothing;
        }

        private void ShowError(Exception exception)
        {
            // The router completes with Exit only after the error presenter has been observed to
            // close.
            AddChild<ErrorPresenter, Exception>(exception)
                .Observe()
                .Then(() => Complete(ElevatorMiniGameActionResult.Exit), DisposeToken);
        }
    }
}
