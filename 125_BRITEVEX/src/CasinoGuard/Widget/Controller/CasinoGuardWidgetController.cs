/*
 * Keeps the Casino Guard widget live while the controller runs. On start it takes the facade from
 * the widget service, hooks widget clicks and shows the widget with the challenge repository; on
 * stop it unhooks clicks and disables the widget. A click opens the challenge info popup
 * controller, but only while the challenge is active. The parameters class at the end only carries
 * a widget registrar and an initial challenge model.
 */
using System;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.CasinoGuard.Analytics;
using BRITEVEX.CasinoGuard.Model;
using BRITEVEX.CasinoGuard.Service;
using BRITEVEX.CasinoGuard.Service.Interface;
using BRITEVEX.CasinoGuard.Timer.Service;
using BRITEVEX.CasinoGuard.Widget.Presenter;
using BRITEVEX.Widgets.API;
using SF.Common.Controllers.Infra;
using XLog;

namespace BRITEVEX.CasinoGuard.Widget.Controller
{
    public class CasinoGuardWidgetController : ControllerBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("CasinoGuardWidgetController");

        private readonly IContextlessControllerRunner _contextlessControllerRunner;
        private readonly ICasinoGuardWidgetService _widgetService;
        private readonly CasinoGuardChallengeRepository _challengeRepository;
        private readonly ICasinoGuardTimeService _timeService;
        private readonly CasinoGuardAnalytics _analytics;

        private CasinoGuardWidgetFacade _widgetFacade;

        public CasinoGuardWidgetController(
            CasinoGuardChallengeRepository challengeRepository,
            IContextlessControllerRunner contextlessControllerRunner,
            ICasinoGuardWidgetService widgetService,
            ICasinoGuardTimeService timeService, CasinoGuardAnalytics analytics)
        {
            _contextlessControllerRunner = contextlessControllerRunner;
            _widgetService = widgetService;
            _timeService = timeService;
            _analytics = analytics;
            _challengeRepository = challengeRepository;
        }

        protected override void OnInitialize()
        {
            // do nothing
        }

        protected override void OnStart()
        {
            // If the service has not created the widget, start is abandoned and _widgetFacade
            // stays null; the subscribe and unsubscribe helpers check for that, so OnStop still
            // runs without a facade.
            if (_widgetService.WidgetCreated == false)
            {
                Log.Error("Widget not created");
                return;
            }

            _widgetFacade = _widgetService.WidgetFacade;

            SubscribeWidgetClick();
            _widgetService.ShowWidget(_challengeRepository);
        }

        protected override void OnStop()
        {
            UnregisterWidget();
        }

        protected override void OnDispose()
        {
            // do nothing
        }

        private void UnregisterWidget()
        {
            UnsubscribeWidgetClick();
            _widgetService.DisableWidget();
        }

        private async void OnWidgetClicked()
        {
            try
            {
                // Clicks outside an active challenge are ignored, and the handler stays hooked.
                if (_timeService.IsChallengeActive == false)
                {
                    return;
                }

                // Clicks are unhooked while the popup controller runs, so a second click cannot
                // start another popup; they are hooked again after it finishes.
                UnsubscribeWidgetClick();
                _analytics.TrackWidgetClick();
                await _contextlessControllerRunner.RunUnsafe<CasinoGuardChallengeInfoPopupController, CasinoGuardChallengeRepository, Monosyne.Unit>(this, _challengeRepository, null, null, StopToken);
                SubscribeWidgetClick();
            }
            catch (OperationCanceledException e)
            {
                // If the popup run is cancelled, the handler is not hooked again.
                Log.Info($"Showing of Casino Guard info popup canceled, stack trace = {e.StackTrace}");
            }
        }

        private void SubscribeWidgetClick()
        {
            // Guards against the facade being null when the widget was never created.
            if (_widgetFacade != null)
            {
                _widgetFacade.WidgetClicked += OnWidgetClicked;
            }
        }

        private void UnsubscribeWidgetClick()
        {
            if (_widgetFacade != null)
            {
                _widgetFacade.WidgetClicked -= OnWidgetClicked;
            }
        }
    }

    public class CasinoGuardWidgetControllerParameters
    {
        public readonly IWidgetRegistrator WidgetRegistrar;
        public readonly CasinoGuardChallengeModel InitialModel;

        public CasinoGuardWidgetControllerParameters(IWidgetRegistrator widgetRegistrar, CasinoGuardChallengeModel initialModel)
        {
            WidgetRegistrar = widgetRegistrar;
            InitialModel = initialModel;
        }
    }
}
