/*
 * Grab and Go component raising a click event, with paired init and deinit; its availability
 * changes with the game state, the pick step and the tutorial flag.
 */
using System;
using BRITEVEX.ElevatorMiniGame.BonusGame.Model;
using BRITEVEX.ElevatorMiniGame.Game.PickingScreen.Model;

namespace BRITEVEX.ElevatorMiniGame.Game.PickingScreen.Presenter.Component.GrabAndGo
{
    internal interface IElevatorMiniGameGrabAndGo
    {
        event Action GrabAndGoClicked;

        void Initialize(BonusGameState gameState, bool isTutorial);
        void Deinitialize();
        void ChangeAvailability(BonusGameState gameState, ElevatorMiniGamePickStep pickStep, bool isTutorial);
    }
}
