/*
 * Shows the failed-raid popup once and then completes with no result value. OnStart loads the
 * popup from the raid resource and attaches an auto-close presenter using the configured
 * raid-popup timeout. It then waits until the allowance monitor permits a popup, shows it modally
 * and disposes it when the modal returns. An impression is tracked through analytics when the
 * popup raises Opened. Resource and cancellation failures are logged, and Complete runs on every
 * path through the finally block.
 */
using System;
using Monosyne;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using SF.Common.View.Communication;
using BRITEVEX.CasinoGuard.Analytics;
using BRITEVEX.CasinoGuard.Exception;
using BRITEVEX.CasinoGuard.PopupAllowance.Service.Interface;
using BRITEVEX.CasinoGuard.Raid.View;
using BRITEVEX.CasinoGuard.Service.Interface;
using BRITEVEX.CasinoGuard.Utils.AutoClosePresenter;
using BRITEVEX.Presenters.Presenter;
using XLog;

namespace BRITEVEX.CasinoGuard.Raid.Controller
{
	public class CasinoGuardFailedRaidController : ControllerWithResultBase<Unit>
	{
		private static readonly Logger Log = LogManager.Default.GetLogger("CasinoGuardFailedRaidController");

		private readonly ICasinoGuardViewFactory _viewFactory;
		private readonly ICasinoGuardPopupAllowanceMonitor _popupAllowanceMonitor;
		private readonly IObservableViewContext _observableViewContext;
		private readonly IPresenterFactory _presenterFactory;
		private readonly ICasinoGuardSettings _casinoGuardSettings;
		private readonly CasinoGuardAnalytics _analytics;

		public CasinoGuardFailedRaidController(ICasinoGuardViewFactory viewFactory, ICasinoGuardPopupAllowanceMonitor popupAllowanceMonitor, IObservableViewContext observableViewContext, IPresenterFactory presenterFactory, ICasinoGuardSettings casinoGuardSettings, CasinoGuardAnalytics analytics)
		{
			_viewFactory = viewFactory;
			_popupAllowanceMonitor = popupAllowanceMonitor;
			_observableViewContext = observableViewContext;
			_presenterFactory = presenterFactory;
			_casinoGuardSettings = casinoGuardSettings;
			_analytics = analytics;
		}

		protected override void OnInitialize()
		{
		}

		protected override async void OnStart()
		{
			try
			{
				Log.Info("Create failed raid popup");

				CasinoGuardFailedRaidPopup popup = await _viewFactory.LoadAndCreate<CasinoGuardFailedRaidPopup>("casino_guard_raid", StopToken);
				// The presenter is created before the allowance wait, so it is bound to the popup
				// whether or not the popup is ever shown.
				_presenterFactory.CreateWithParam<CasinoGuardAutoClosePresenter, ICasinoGuardAutoCloseablePopup, CasinoGuardAutoCloseParameters>(popup, new CasinoGuardAutoCloseParameters(_casinoGuardSettings.AutoCloseRaidPopupsTimeSec, false));
				
				using (popup)
				{
					await _popupAllowanceMonitor.WaitShowingAllowance(StopToken);

					Log.Info("Show failed raid popup");
					
					// Subscribing only around ShowModal limits impression tracking to this one
					// modal showing of the popup.
					popup.Opened += TrackImpression;
					await _observableViewContext.ViewContext.ShowModal(popup, StopToken);
					popup.Opened -= TrackImpression;
				}
			}
			catch (CasinoGuardResourceException e)
			{
				Log.Error(e.Message);
			}
			catch (OperationCanceledException e)
			{
				Log.Info("Showing failed raid popup canceled, stack trace = " + e.StackTrace);
			}
			finally
			{
				// Runs after success, after a logged error and after any other exception alike, so
				// the controller reports completion every time OnStart ends.
				Complete(Unit.Nothing);
			}
		}

		private void TrackImpression()
		{
			_analytics.TrackFailedRaid();
		}

		protected override void OnStop()
		{
		}

		protected override void OnDispose()
		{
		}
	}
}
