/*
 * Reacts to the social-lift service's connection events. A retry starts a one-shot two-second
 * timer, and if the timer fires while the controller is alive, a text overlay is shown once. A
 * resume, a loss or Reset stops the timer and removes the overlay, and a loss also raises
 * ClosingInitialized. WithService must be called before start because OnStart subscribes to that
 * service, and the subscriptions last only until OnStop.
 */
using System;
using SF.Common.Controllers.Infra;
using SF.Common.View;
using SF.Common.View.Communication;
using BRITEVEX.SocialLift.Service;
using XLog;

namespace BRITEVEX.SocialLift.Connection.Controller
{
    public class SocialLiftConnectionController : UIControllerWithResultBase
    {
        /// <summary>
        /// Because of this delay, a retry that resumes within two seconds never shows the overlay.
        /// </summary>
        private const int RetryPopupIntervalMs = 2000;
        private static readonly Logger Log = LogManager.Default.GetLogger("SocialLiftConnectionController");

        public event Action ClosingInitialized = delegate { };

        private ISocialLiftService _socialLiftService;
        private readonly IObservableViewContext _observableViewContext;
        private IDisposable overlay;
        private Monosyne.GameTimer _timer;
        private IOverlayFactoryWithText _overlayFactoryWithText;

        public SocialLiftConnectionController(IUIFactory uiFactory, IOverlayFactoryWithText overlayFactory, IObservableViewContext observableViewContext) : base(uiFactory, overlayFactory)
        {
            _overlayFactoryWithText = overlayFactory;
            _observableViewContext = observableViewContext;
            // The timer is stopped right after creation so that it runs only after a retry event.
            _timer = new Monosyne.GameTimer(RetryPopupIntervalMs, Monosyne.GameTimer.TimerMode.OneShot);
            _timer.Stop();
            _timer.Elapsed += OnTimeOver;
        }

        public void WithService(ISocialLiftService socialLiftService)
        {
            _socialLiftService = socialLiftService;
        }

        protected override void OnInitialize()
        {
        }

        protected override void OnStart()
        {
            _socialLiftService.ConnectionRetried += OnConnectionRetried;
            _socialLiftService.ConnectionResumed += OnConnectionResumed;
            _socialLiftService.ConnectionLost += OnConnectionLost;
        }

        protected override void OnStop()
        {
            _socialLiftService.ConnectionRetried -= OnConnectionRetried;
            _socialLiftService.ConnectionResumed -= OnConnectionResumed;
            _socialLiftService.ConnectionLost -= OnConnectionLost;
        }

        protected override void OnDispose()
        {
            // Detaching Elapsed first means a late tick cannot reach OnTimeOver during or after
            // disposal.
            if (!(_timer is null))
            {
                _timer.Elapsed -= OnTimeOver;
            }

            StopTimer();
            HideOverlay();
        }

        /// <summary>
        /// The one-shot timer is stopped first. The alive check keeps a late tick from showing an
        /// overlay, and the null check means at most one overlay exists at a time.
        /// </summary>
        private void OnTimeOver()
        {
            Log.Info("Show retrying overlay");

            StopTimer();

            if (!IsControllerAlive)
            {
                return;
            }

            if (overlay is null)
            {
                overlay = _overlayFactoryWithText.Show(_observableViewContext.ViewContext);
            }
        }

        private void OnConnectionLost()
        {
            Log.Info("Connection was lost");

            // Cleanup runs before ClosingInitialized, so listeners that close the controller find
            // no timer running and no overlay shown.
            StopTimer();
            HideOverlay();

            ClosingInitialized();
        }

        private void OnConnectionResumed()
        {
            Log.Info("Connection resumed");

            StopTimer();
            HideOverlay();
        }

        /// <summary>
        /// This only starts the timer; the overlay itself waits for OnTimeOver.
        /// </summary>
        private void OnConnectionRetried()
        {
            Log.Info("Start timer for showing retrying overlay");

            if (!(_timer is null))
            {
                _timer.Start();
            }
        }

        private void StopTimer()
        {
            if (!(_timer is null))
            {
                _timer.Stop();
            }
        }

        private void HideOverlay()
        {
            if (!(overlay is null))
            {
                overlay.Dispose();
                // Clearing the field lets a later OnTimeOver show a fresh overlay and makes
                // repeated calls do nothing.
                overlay = null;
            }
        }

        /// <summary>
        /// Does the same cleanup as a resume, from outside the controller, without touching the
        /// event subscriptions.
        /// </summary>
        public void Reset()
        {
            Log.Info("Stop timer and hide retrying overlay");

            StopTimer();
            HideOverlay();
        }
    }
}
