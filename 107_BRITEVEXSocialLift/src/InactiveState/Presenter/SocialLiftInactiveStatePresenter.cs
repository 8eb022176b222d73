/*
 * Connects the inactive-state popup's Close and Back buttons to presenter events and lets the
 * controller switch the popup between its warn and excluded states. Each click closes the view
 * before the presenter raises its own event.
 */
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.SocialLift.InactiveState.View;
using System;

namespace BRITEVEX.SocialLift.InactiveState.Presenter
{
    public class SocialLiftInactiveStatePresenter : PresenterBase<ISocialLiftInactiveStatePopup>
    {
        public event Action CloseClicked = () => { };
        public event Action BackClicked = () => { };

        /// <summary>
        /// With no view, nothing is subscribed; OnViewDispose removes these subscriptions.
        /// </summary>
        public SocialLiftInactiveStatePresenter(PresenterParameters parameters) : base(parameters)
        {
            if (View == null)
            {
                return;
            }
            View.CloseClicked += OnCloseClicked;
            View.BackClicked += OnBackClicked;
        }

        public void ToggleToWarnState()
        {
            View.ShowWarn();
        }

        public void ToggleToExcludedState()
        {
            View.ShowExcluded();
        }

        protected override void OnViewDispose()
        {
            View.CloseClicked -= OnCloseClicked;
            View.BackClicked -= OnBackClicked;
            base.OnViewDispose();
        }

        private void OnCloseClicked()
        {
            View.CloseView();
            CloseClicked();
        }

        private void OnBackClicked()
        {
            View.CloseView();
            BackClicked();
        }
    }
}
