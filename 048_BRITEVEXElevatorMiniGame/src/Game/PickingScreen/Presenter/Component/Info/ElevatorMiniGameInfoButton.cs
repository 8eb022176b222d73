/*
 * Wraps the info button view: it prepares the view and relays its click through its own
 * InfoClicked event until DeInitialize tears the view down and detaches the handler.
 */
using System;
using BRITEVEX.ElevatorMiniGame.Game.PickingScreen.View;


namespace BRITEVEX.ElevatorMiniGame.Game.PickingScreen.Presenter.Component.Info
{
    internal class ElevatorMiniGameInfoButton : IElevatorMiniGameInfoButton
    {
        private readonly IElevatorMiniGameViewInfo _view;

        /// <summary>
        /// The empty default handler lets OnInfoClicked invoke without a null check.
        /// </summary>
        public event Action InfoClicked = () => { };

        public ElevatorMiniGameInfoButton(IElevatorMiniGameViewInfo view)
        {
            _view = view;
        }

        public void Initialize()
        {
            _view.InitializeInfo();
            _view.InfoClicked += OnInfoClicked;
        }

        public void DeInitialize()
        {
            _view.DeinitializeInfo();
            _view.InfoClicked -= OnInfoClicked;
        }

        private void OnInfoClicked()
        {
            InfoClicked.Invoke();
        }
    }
}
