/*
 * Drives the shared popup allowance from view context changes and event bus events while the
 * controller is started. Spin starts, free spin starts, arena completion and slot disposal turn
 * popups off. Slot activity updates turn popups on only when the view can show and no slot
 * activity is running. View context changes allow popups only when the view can show and the
 * application state is Resume. OnStop undoes what OnStart set up, so it relies on OnStart having
 * run first.
 */
using System;
using EventBus;
using EventBus.Extensions;
using Monosyne.Ext;
using SF.Common.Controllers.Infra;
using SF.Common.GameState;
using SF.Common.View.Communication;
using BRITEVEX.CasinoGuard.PopupAllowance.Service.Interface;
using BRITEVEX.EventBusExtensions.Slots;

namespace BRITEVEX.CasinoGuard.PopupAllowance.Controller
{
	public class CasinoGuardPopupAllowanceController : ControllerBase
	{
		private readonly IEventBusService _eventBusService;
		private readonly IObservableViewContext _observableViewContext;
		private readonly ICasinoGuardPopupAllowanceSetter _popupAllowanceService;

		/// <summary>
		/// Created in OnStart and disposed together in OnStop.
		/// </summary>
		private IDisposable[] _subscriptions;

		public CasinoGuardPopupAllowanceController(IEventBusService eventBusService, IObservableViewContext observableViewContext, ICasinoGuardPopupAllowanceSetter popupAllowanceService)
		{
			_eventBusService = eventBusService;
			_observableViewContext = observableViewContext;
			_popupAllowanceService = popupAllowanceService;
		}

		protected override void OnInitialize()
		{
		}

		protected override void OnStart()
		{
			// The handler is removed in OnStop, matching this registration.
			_observableViewContext.ViewContextChanged += OnViewContextChanged;

			_subscriptions = new[]
			{
				_eventBusService.SubscribeSimple("BRITEVEX.Machines:MachinesActivity", "SpinStarted", DisablePopups),
				_eventBusService.SubscribeSimple("BRITEVEX.Machines:MachinesActivity", "FreeSpinStarted", DisablePopups),
				_eventBusService.Subscribe<SlotActivityContext>("BRITEVEX.Machines:SlotActivities", "SlotActivitiesUpdated", OnSlotActivitiesUpdated),
				_eventBusService.SubscribeSimple("BRITEVEX.Arena", "ArenaComplete", DisablePopups),
				_eventBusService.SubscribeSimple("BRITEVEX.Machines:SlotActivities", "SlotDisposed", DisablePopups),
			};
		}

		protected override void OnStop()
		{
			_observableViewContext.ViewContextChanged -= OnViewContextChanged;
			_subscriptions.DisposeAll();
		}

		protected override void OnDispose()
		{
		}

		private void OnViewContextChanged()
		{
			// Both conditions are required, so a view that can show still blocks popups while the
			// application is not in the Resume state.
			_popupAllowanceService.SetShowPopupAllowance(_observableViewContext.CanViewContextShow && _observableViewContext.ViewContextApplicationState == ApplicationState.Resume);
		}

		private void DisablePopups()
		{
			_popupAllowanceService.SetShowPopupAllowance(false);
		}

		private void OnSlotActivitiesUpdated(SlotActivityContext activity)
		{
			// A slot activity update can re-enable popups only when no activity is running and the
			// view can show.
			_popupAllowanceService.SetShowPopupAllowance(_observableViewContext.CanViewContextShow && activity.NoSlotActivity);
		}
	}
}
