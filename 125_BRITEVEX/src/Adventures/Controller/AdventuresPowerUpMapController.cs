/*
 * Keeps the power-up countdown panel on the map in step with a power-up model. SetPowerUpModel
 * stores the model. If the controller is alive and the power-up is available and active, it
 * restarts a per-second ticker. The ticker's ticks update the remaining time, and its end hides
 * the panel with an animation. SetMapView attaches the view and applies whatever model is stored,
 * so the two calls can come in either order. Stopping the controller stops the ticker.
 */
using System;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using SF.Common.Controllers.Infra;
using SF.Common.View;
using BRITEVEX.Adventures.Model.FullInfo;
using BRITEVEX.Adventures.View.Map;
using BRITEVEX.Adventures.View.Popups;
using BRITEVEX.AutofacExtensions.Controllers;

namespace BRITEVEX.Adventures.Controller
{
    public class AdventuresPowerUpMapController : UIControllerBase
    {
        private IAdventuresPowerUpMapView _mapView;
        /// <summary>
        /// Starts as Empty, so a view attached before any model gets its timer hidden.
        /// </summary>
        private PowerUpModel _powerUpInfo = PowerUpModel.Empty;
        private AdventureSecondsTicker _secondsTicker;

        public AdventuresPowerUpMapController(UIFactory uiFactory, IOverlayFactory overlayFactory)
            : base(uiFactory, overlayFactory)
        {
        }

        protected override void OnInitialize()
        {
        }

        protected override void OnStart()
        {
        }

        protected override void OnStop()
        {
            _secondsTicker?.Stop();
        }

        protected override void OnDispose()
        {
        }

        public void SetPowerUpModel(PowerUpModel powerUpInfo)
        {
            _powerUpInfo = powerUpInfo;

            // The model is kept even when the controller is dead, but then no timer is started and
            // the view is not updated.
            if (!IsControllerAlive)
            {
                return;
            }

            if (powerUpInfo.IsAvailable && powerUpInfo.IsActive)
            {
                // The ticker can run before a view exists; its callbacks check _mapView for null.
                RunPowerUpTimer();
            }

            if (_mapView != null)
            {
                SetupPowerUpPanel(_powerUpInfo);
            }
        }

        public void SetMapView(IAdventuresPowerUpMapView mapView)
        {
            _mapView = mapView;
            _mapView.PowerUpInfoClicked += OnPowerUpInfoClicked;

            SetupPowerUpPanel(_powerUpInfo);
        }

        private void SetupPowerUpPanel(PowerUpModel powerUpInfo)
        {
            if (powerUpInfo.IsAvailable && powerUpInfo.IsActive)
            {
                _mapView.ShowPowerUpTimer(powerUpInfo.RemainingTime);
            }
            else
            {
                _mapView.HidePowerUpTimer();
            }
        }

        private void RunPowerUpTimer()
        {
            // The previous ticker is stopped first, so repeated model updates never leave two
            // tickers running.
            _secondsTicker?.Stop();
            // Driven by the canvas frame pulse, with UpdatePowerUpTimer called for the remaining
            // time and HidePowerUpTimer as the end callback.
            _secondsTicker = new AdventureSecondsTicker(
                Canvas.GetFramePulse(),
                _powerUpInfo.RemainingTime,
                UpdatePowerUpTimer,
                HidePowerUpTimer);

            _secondsTicker.Start();
        }

        private void UpdatePowerUpTimer(TimeSpan remainingTime)
        {
            _mapView?.UpdateRemainingPowerUpTime(remainingTime);
        }

        private void HidePowerUpTimer()
        {
            if (_mapView != null)
            {
                _mapView.HidePowerUpTimerWithAnimation();
            }
        }

        /// <summary>
        /// async void click handler: the popup is created first, and shown only if the controller
        /// is still alive and creation returned a view; the duration comes from the model stored at
        /// that moment.
        /// </summary>
        private async void OnPowerUpInfoClicked()
        {
            var view = await UIFactory.CreateAndInitializeAsync<AdventuresPowerUpInfoPopup>(StopToken);

            if (IsControllerAlive && view != null)
            {
                await this.CreateAndShowPopup<Unit, AbstractNode>(OverlayFactory, () => view.WithDuration(_powerUpInfo.DurationSec));
            }
        }
    }
}
