/*
 * Decides when the grab-and-go button may be pressed and passes its clicks on to listeners.
 * Initialize prepares the view, applies the availability rules for the WaitForPick step and only
 * then subscribes to the view's click. Deinitialize undoes these steps in reverse order.
 * ChangeAvailability can be called again whenever the pick step or game state changes. A non-null
 * state can force the button off: in a tutorial, on level 0 or during a bomb extra pick. Otherwise
 * the pick step alone decides whether it is enabled.
 */
using System;
using XLog;
using BRITEVEX.ElevatorMiniGame.BonusGame.Model;
using BRITEVEX.ElevatorMiniGame.BonusGame.Root;
using BRITEVEX.ElevatorMiniGame.Game.PickingScreen.Model;
using BRITEVEX.ElevatorMiniGame.Game.PickingScreen.View;

namespace BRITEVEX.ElevatorMiniGame.Game.PickingScreen.Presenter.Component.GrabAndGo
{
    internal class ElevatorMiniGameGrabAndGo : IElevatorMiniGameGrabAndGo
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("ElevatorMiniGameGrabAndGo");

        private readonly IElevatorMiniGameViewGrabAndGo _grabAndGoView;
        private readonly IBonusGameStateExtractor _gameStateExtractor;

        /// <summary>
        /// Starts with an empty handler, so OnGrabAndGoClicked can invoke it without a null check
        /// even when nobody subscribed.
        /// </summary>
        public event Action GrabAndGoClicked = () => { };

        public ElevatorMiniGameGrabAndGo(
            IElevatorMiniGameViewGrabAndGo grabAndGoView, 
            IBonusGameStateExtractor gameStateExtractor)
        {
            _grabAndGoView = grabAndGoView;
            _gameStateExtractor = gameStateExtractor;
        }

        public void Initialize(BonusGameState gameState, bool isTutorial)
        {
            _grabAndGoView.InitializeGrabAndGo();
            // Availability is applied before the click handler is attached, so the button already
            // has its first enabled or disabled state when clicks start to be forwarded.
            ChangeAvailability(gameState, ElevatorMiniGamePickStep.WaitForPick, isTutorial);
            _grabAndGoView.GrabAndGoClicked += OnGrabAndGoClicked;
        }

        public void Deinitialize()
        {
            _grabAndGoView.GrabAndGoClicked -= OnGrabAndGoClicked;
            _grabAndGoView.DeinitializeGrabAndGo();
        }

        public void ChangeAvailability(BonusGameState gameState, ElevatorMiniGamePickStep pickStep, bool isTutorial)
        {
            // Check if GrabAndGo is available at current game state
            if (gameState != null)
            {
                if (isTutorial)
                {
                    _grabAndGoView.DisableGrabAndGoButton();
                    return;
                }

                // Level 0 always disables the button, whatever the pick step.
                if (gameState.Level == 0)
                {
                    _grabAndGoView.DisableGrabAndGoButton();
                    return;
                }

                if (gameState.GameStep == BonusGameStep.BombExtraPick)
                {
                    _grabAndGoView.DisableGrabAndGoButton();
                    return;
                }
            }

            // Pick steps other than WaitForPick and Picking leave the button as it was.
            switch (pickStep)
            {
                case ElevatorMiniGamePickStep.WaitForPick:
                    _grabAndGoView.EnableGrabAndGoButton();
                    break;
                case ElevatorMiniGamePickStep.Picking:
                    _grabAndGoView.DisableGrabAndGoButton();
                    break;
            }
        }

        private void OnGrabAndGoClicked()
        {
            GrabAndGoClicked.Invoke();
        }
    }
}
