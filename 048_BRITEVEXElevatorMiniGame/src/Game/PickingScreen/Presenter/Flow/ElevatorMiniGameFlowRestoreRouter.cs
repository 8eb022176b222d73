/*
 * Resumes an interrupted game when the picking screen opens, choosing a flow from the saved game
 * step. A BombBuyExtraPick step reopens the level, shows the bomb result router and, if that
 * returns Exit, the lose router. A WinConfirmation step waits briefly and then shows the
 * shows-over screen before exiting. Any other step restores nothing and returns KeepPlaying. The
 * chosen result is handed to Complete; any exception opens the error presenter, and once that
 * closes the router completes with Exit.
 */
using System;
using System.Threading.Tasks;
using Monosyne;
using SF.Common;
using SF.Common.Time;
using BRITEVEX.ElevatorMiniGame.BonusGame.Model;
using BRITEVEX.ElevatorMiniGame.Game.BombScreen.Presenter.Flow;
using BRITEVEX.ElevatorMiniGame.Game.Common.Model;
using BRITEVEX.ElevatorMiniGame.Game.PickingScreen.Interactor;
using BRITEVEX.ElevatorMiniGame.Game.PickingScreen.Presenter.Component.PickZone;
using BRITEVEX.ElevatorMiniGame.Game.PickingScreen.Presenter.Component.Transition;
using BRITEVEX.ElevatorMiniGame.Game.PickingScreen.View;
using BRITEVEX.ElevatorMiniGame.Game.ShowsOverScreen.Presenter;
using BRITEVEX.ElevatorMiniGame.Game.TutorialEndPopup.Presenter;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Presenter;
using XLog;

namespace BRITEVEX.ElevatorMiniGame.Game.PickingScreen.Presenter.Flow
{
    internal class ElevatorMiniGameFlowRestoreRouter : PresenterBase<ElevatorMiniGameActionResult>
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(ElevatorMiniGameFlowRestoreRouter));

        private const int RestoreWinFlowDelay = 150;

        private readonly IElevatorMiniGameInteractor _interactor;
        private readonly IElevatorMiniGamePopup _mainView;
        private readonly IElevatorMiniGamePickZone _pickZone;
        private readonly IElevatorMiniGameLevelTransitionAnimation _levelTransitionAnimation;
        private readonly IDelayWrapper _delayWrapper;

        public ElevatorMiniGameFlowRestoreRouter(
            IElevatorMiniGameInteractor interactor,
            IElevatorMiniGamePopup mainView,
            IElevatorMiniGamePickZone pickZone,
            IElevatorMiniGameLevelTransitionAnimation levelTransitionAnimation,
            IDelayWrapper delayWrapper)
        {
            _interactor = interactor;
            _mainView = mainView;
            _pickZone = pickZone;
            _levelTransitionAnimation = levelTransitionAnimation;
            _delayWrapper = delayWrapper;
        }

        protected override Task OnInitialize()
        {
            // The flow is started without being awaited, so initialization returns at once and the
            // outcome reaches the parent only through Complete.
            Observable
                .FromAsync(() => RestoreGameFlow())
                .Then(x => Complete(x), DisposeToken)
                .Catch(ShowError, Unit.Nothing, DisposeToken);

            return Task.FromResult(Unit.Nothing);
        }

        protected override void OnDispose()
        {

        }

        private Task<ElevatorMiniGameActionResult> RestoreGameFlow()
        {
            switch (_interactor.GameState.GameStep)
            {
                case BonusGameStep.BombBuyExtraPick:
                    // LoseFlow receives the bomb flow's result and passes it on unchanged, running
                    // the lose router first only when that result is Exit.
                    return RestoreBombFlow()
                        .Then(LoseFlow, DisposeToken);
                case BonusGameStep.WinConfirmation:
                    return RestoreWinFlow();
                default:
                    Log.Info($"There is no any flow to restore for {_interactor.GameState.GameStep} game step.");
                    return Task.FromResult(ElevatorMiniGameActionResult.KeepPlaying);
            }
        }

        private async Task<ElevatorMiniGameActionResult> RestoreWinFlow()
        {
            Log.Info("Restore WinFlow");
            // The shows-over screen opens after a 150 ms delay, and Exit is returned only once
            // that child presenter has been observed to close.
            await _delayWrapper.Delay(RestoreWinFlowDelay).Then(() => ShowShowsOverScreen(), DisposeToken);

            return ElevatorMiniGameActionResult.Exit;
        }

        private async Task<ElevatorMiniGameActionResult> RestoreBombFlow()
        {
            Log.Info("Restore BombFlow");

            // The open transition plays before the bomb screen appears; the Completed check
            // afterwards stops the flow from touching views if the router has already completed
            // during the wait, for example through ShowError.
            await _levelTransitionAnimation.ShowOpenLevelAnimation(_interactor.GameState);
            if (Completed)
            {
                return ElevatorMiniGameActionResult.Nothing;
            }

            // Main view elements stay hidden while the bomb result router is shown and are brought
            // back only on KeepPlaying; for any other result they stay hidden.
            _mainView.HideElements();
            
            ElevatorMiniGameActionResult pickerResult = await AddChild<ElevatorMiniGameBombResultRouter>().ObserveWithResult();
            if (Completed)
            {
                return ElevatorMiniGameActionResult.Nothing;
            }

            // KeepPlaying rebuilds the current stage in the pick zone with no transition or level
            // change.
            if (pickerResult == ElevatorMiniGameActionResult.KeepPlaying)
            {
                _mainView.ShowElements();
                ShowExistingStage();
            }

            return pickerResult;
        }

        private async Task<ElevatorMiniGameActionResult> LoseFlow(ElevatorMiniGameActionResult result)
        {
            if (result == ElevatorMiniGameActionResult.Exit)
            {
                await AddChild<ElevatorMiniGameLoseRouter>().Observe();
            }

            return result;
        }

        /// <summary>
        /// The level type is read from the interactor at call time, so it reflects the current
        /// saved state.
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

        private void ShowError(Exception exception)
        {
            // Completing with Exit waits for the error presenter to close, so the error stays on
            // screen until it is dismissed.
            AddChild<ErrorPresenter, Exception>(exception)
                .Observe()
                .Then(() => Complete(ElevatorMiniGameActionResult.Exit), DisposeToken);
        }
    }
}
