/*
 * Grab-and-go button contract: a GrabAndGoClicked event plus paired initialize/deinitialize and
 * enable/disable calls.
 */
using System;

namespace BRITEVEX.ElevatorMiniGame.Game.PickingScreen.View
{
    internal interface IElevatorMiniGameViewGrabAndGo
    {
        event Action GrabAndGoClicked;
        void InitializeGrabAndGo();
        void DeinitializeGrabAndGo();
        void EnableGrabAndGoButton();
        void DisableGrabAndGoButton();
    }
}
