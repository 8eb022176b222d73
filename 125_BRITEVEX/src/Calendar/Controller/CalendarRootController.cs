/*
 * Keeps at most one CalendarGameController. Calendar init data builds a fresh one with the top
 * panel's view context, but init events are dropped until a context arrives and again after the
 * panel deinitializes. Slot disposal and this controller's own disposal remove the current child.
 */
using System;
using System.Collections.Generic;
using Autofac;
using EventBus;
using EventBus.Extensions;
using Monosyne.Ext;
using SF.Common.Controllers;
using SF.Common.Controllers.Infra;
using SF.Common.Logging;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Calendar.API.Dto;

namespace BRITEVEX.Calendar.Controller
{
    public class CalendarRootController : ControllerBase
    {
        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger("CalendarRootController");

        private readonly ControllerFactory _controllerContext;
        private readonly IEventBusService _eventBusService;
        private CalendarGameController _controller;
        /// <summary>
        /// Set by TopPanelViewContextUpdated and cleared by TopPanelDeinitialized. InitCalendar
        /// uses it as a gate.
        /// </summary>
        private bool _contextReady;

        private readonly List<IDisposable> _subscriptions = new List<IDisposable>();

        public CalendarRootController(ControllerFactory controllerContext,
                                      IEventBusService eventBusService)
        {
            _controllerContext = controllerContext;
            _eventBusService = eventBusService;
        }

        protected override void OnInitialize()
        {
            _subscriptions.Add(_eventBusService.Subscribe<CalendarInitDataDto>("BRITEVEX.Calendar", "BRITEVEX.CalendarComponentInitialized", InitCalendar));
            _subscriptions.Add(_eventBusService.SubscribeSimple("BRITEVEX.Machines:SlotActivities", "SlotDisposed", OnSlotDisposed));
            _subscriptions.Add(_eventBusService.Subscribe<IViewContext>("BRITEVEX.Arena:TopPanel", "TopPanelViewContextUpdated", OnContextUpdated));
            _subscriptions.Add(_eventBusService.SubscribeSimple("BRITEVEX.Arena:TopPanel", "TopPanelDeinitialized", () => { _contextReady = false; }));
        }

        protected override void OnStart()
        {
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
            _subscriptions.DisposeAll();

            _subscriptions.Clear();

            // Subscriptions are disposed first, so no later init event can build a new child after
            // this removal.
            TryToRemoveCalendarGameController();
        }

        private void OnContextUpdated(IViewContext context)
        {
            _contextReady = true;
            // Each CalendarGameController built later takes this ViewContext.
            SetViewContext(context);
        }

        private void InitCalendar(CalendarInitDataDto initData)
        {
            if (!IsControllerAlive)
            {
                return;
            }

            // Init data that arrives without a ready context is dropped, not queued. A new
            // CalendarComponentInitialized event is needed once the context exists.
            if (!_contextReady)
            {
                return;
            }

            Log.Debug("Calendar module. Init Calendar with id " + initData.CalendarId);

            // The previous _controller is removed before a new one is created, so slot disposal
            // removes the only one.
            TryToRemoveCalendarGameController();
            _controller = _controllerContext.CreateEx<CalendarGameController>().WithContext(ViewContext).Build();
            AddController(_controller);
            // CalendarGameController.InitCalendar is async void, so this returns while loading and
            // the state fetch are still running.
            _controller.InitCalendar(initData);
        }

        private void OnSlotDisposed()
        {
            TryToRemoveCalendarGameController();
        }

        /// <summary>
        /// The null check makes repeated calls harmless, for example slot disposal followed by this
        /// controller's own disposal.
        /// </summary>
        private void TryToRemoveCalendarGameController()
        {
            if (_controller != null)
            {
                RemoveController(_controller);
                _controller = null;
            }
        }
    }
}
