/*
 * Info button component with an InfoClicked event and an Initialize and DeInitialize pair.
 */
using System;

namespace BRITEVEX.ElevatorMiniGame.Game.PickingScreen.Presenter.Component.Info
{
    internal interface IElevatorMiniGameInfoButton
    {
        event Action InfoClicked;

        void Initialize();
        void DeInitialize();
    }
}
