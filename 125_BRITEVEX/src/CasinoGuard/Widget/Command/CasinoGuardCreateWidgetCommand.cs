/*
 * Builds the Casino Guard widget. It loads the "casino_guard" view with a cancellation token and
 * the download timeout from settings, then creates five presenters over that one view, each
 * through a different view interface. The view, a fresh model and the presenters are bundled into
 * a facade that is returned to the caller.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.CasinoGuard.Service.Interface;
using BRITEVEX.CasinoGuard.Timer.View;
using BRITEVEX.CasinoGuard.Timer.View.Interface;
using BRITEVEX.CasinoGuard.Widget.Model;
using BRITEVEX.CasinoGuard.Widget.Presenter;
using BRITEVEX.CasinoGuard.Widget.View;

namespace BRITEVEX.CasinoGuard.Widget.Command
{
    public class CasinoGuardCreateWidgetCommand
    {
        private readonly ICasinoGuardViewFactory _viewFactory;
        private readonly IPresenterFactory _presenterFactory;
        private readonly ICasinoGuardSettings _guardSettings;

        public CasinoGuardCreateWidgetCommand(ICasinoGuardViewFactory viewFactory, IPresenterFactory presenterFactory,
            ICasinoGuardSettings guardSettings)
        {
            _viewFactory = viewFactory;
            _presenterFactory = presenterFactory;
            _guardSettings = guardSettings;
        }

        public async Task<CasinoGuardWidgetFacade> Execute(CancellationToken cancellationToken)
        {
            // Loading is the only awaited step; the token and the timeout go to the view factory,
            // and presenters are created only after it returns a view.
            CasinoGuardWidgetView view = await _viewFactory.LoadAndCreate<CasinoGuardWidgetView>(
                "casino_guard",
                cancellationToken, _guardSettings.WidgetDownloadTimeoutSec
            );
            // Each presenter sees only its own interface of the shared view, so the icon,
            // progress, notification, raid alert timer and booster parts stay separate while
            // sharing one view object.
            CasinoGuardWidgetPresenter iconPresenter = _presenterFactory.Create<CasinoGuardWidgetPresenter, Widget.Presenter.Interface.ICasinoGuardWidgetView>(view);
            CasinoGuardWidgetProgressPresenter progressBarPresenter = _presenterFactory.Create<CasinoGuardWidgetProgressPresenter, Widget.Presenter.Interface.ICasinoGuardProgressView>(view);
            CasinoGuardWidgetNotificationPresenter notificationPresenter = _presenterFactory.Create<CasinoGuardWidgetNotificationPresenter, Widget.Presenter.Interface.ICasinoGuardWidgetNotificationView>(view);
            CasinoGuardRaidAlertTimerPresenter alertTimerPresenter = _presenterFactory.Create<CasinoGuardRaidAlertTimerPresenter, ICasinoGuardRaidAlertTimerView>(view);
            CasinoGuardBoosterDisplayPresenter boosterDisplayPresenter = _presenterFactory.Create<CasinoGuardBoosterDisplayPresenter, Presenter.Interface.ICasinoGuardBoosterView>(view);

            // A new CasinoGuardWidgetModel is made on each execution; the facade takes its
            // arguments in a different order from the creation order, with notification and
            // booster before progress and alert timer.
            var widgetModel = new CasinoGuardWidgetModel();
            return new CasinoGuardWidgetFacade(view, widgetModel, iconPresenter, notificationPresenter, boosterDisplayPresenter, progressBarPresenter, alertTimerPresenter);
        }
    }
}
