/*
 * Embeds the level-transition animation view into the main view's placeholder and plays open and
 * close transitions for the pick routers. Each Show method starts the view animation and then
 * waits a fixed delay, so the returned task completes after that delay rather than when the view
 * reports an end. Initialize must run before either animation and Deinitialize undoes it in
 * reverse order. On initialize, a saved WinConfirmation step puts the view straight into its
 * closed pose.
 */
using System;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Components;
using SF.Common.Time;
using BRITEVEX.ElevatorMiniGame.BonusGame.Model;
using BRITEVEX.ElevatorMiniGame.Game.PickingScreen.Presenter.Component.Transition.View;
using BRITEVEX.ElevatorMiniGame.Game.PickingScreen.View;

namespace BRITEVEX.ElevatorMiniGame.Game.PickingScreen.Presenter.Component.Transition
{
    internal class ElevatorMiniGameLevelTransitionAnimation : IElevatorMiniGameLevelTransitionAnimation
    {
        /// <summary>
        /// Milliseconds passed to the delay wrapper; they set how long callers awaiting a
        /// transition stay suspended.
        /// </summary>
        private const int OpenAnimationDuration = 500;
        private const int CloseAnimationDuration = 792;

        private readonly IElevatorMiniGameViewLevelTransition _view;
        private readonly IElevatorLevelTransitionAnimationView _levelTransitionAnimationView;
        private readonly IDelayWrapper _delayWrapper;

        public ElevatorMiniGameLevelTransitionAnimation(
            IElevatorMiniGameViewLevelTransition view,
            IElevatorLevelTransitionAnimationView levelTransitionAnimationView,
            IDelayWrapper delayWrapper)
        {
            _view = view;
            _levelTransitionAnimationView = levelTransitionAnimationView;
            _delayWrapper = delayWrapper;
        }

        public void Initialize(BonusGameState gameState)
        {
            _view.InitializeLevelTransition();
            _view.LevelTransitionPlaceholder.AddChild(_levelTransitionAnimationView.AsAbstractNode);

            // Runs after the view is attached to the placeholder, so the static pose applies to
            // the attached node.
            RecoverCloseStateIfNeeded(gameState);
        }

        public void Deinitialize()
        {
            _view.LevelTransitionPlaceholder.RemoveChild(_levelTransitionAnimationView.AsAbstractNode);
            _view.DeinitializeLevelTransition();
        }

        public async Task<Unit> ShowOpenLevelAnimation(BonusGameState gameState)
        {
            _levelTransitionAnimationView.OpenAnimate();
            await _delayWrapper.Delay(OpenAnimationDuration);
            return Unit.Nothing;
        }

        public async Task<Unit> ShowCloseLevelAnimation(BonusGameState gameState)
        {
            _levelTransitionAnimationView.CloseAnimate();
            await _delayWrapper.Delay(CloseAnimationDuration);
            return Unit.Nothing;
        }

        private void RecoverCloseStateIfNeeded(BonusGameState gameState)
        {
            // A win is reached after the close animation in the pick router's win flow, so a
            // restored WinConfirmation shows the closed state without replaying the animation;
            // every other step leaves the view untouched.
            if (gameState.GameStep == BonusGameStep.WinConfirmation)
            {
                _levelTransitionAnimationView.CloseStatic();
            }
        }
    }
}
