/*
 * Passes widget system and machine bet events on to CasinoGuardWidgetService. Widget content
 * requests that list the CasinoGuard type hand their registrator to the service, and a release
 * event closes widget registration. Changes to the available max bet and to the total bet are
 * forwarded as well. Apart from its subscriptions it keeps no state of its own.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EventBus;
using EventBus.Extensions;
using SF.Common.Controllers.Infra;
using BRITEVEX.CasinoGuard.Extensions;
using BRITEVEX.CasinoGuard.Service;
using BRITEVEX.Widgets.API;
using Monosyne.Ext;
using XLog;

namespace BRITEVEX.CasinoGuard.Controller
{
    public class CasinoGuardWidgetMonitorController : ControllerBase
    {
        private static readonly Logger Log = 
            LogManager.Default.GetLogger("CasinoGuardWidgetSystemMonitorController");
        
        private readonly IEventBusService _eventBusService;
        private readonly CasinoGuardWidgetService _widgetService;
        
        private List<IDisposable> _subscriptions;
        
        public CasinoGuardWidgetMonitorController(IEventBusService eventBusService,
            CasinoGuardWidgetService widgetService)
        {
            _eventBusService = eventBusService;
            _widgetService = widgetService;
        }

        protected override void OnInitialize() {}

        protected override void OnStart()
        {
            // The predicate filters GetWidgetContent requests, so requests without
            // WidgetType.CasinoGuard never reach OnGetWidgetContent.
            _subscriptions = new List<IDisposable>
            {
                _eventBusService.Subscribe<GetWidgetRequest>("Widgets",
                    "GetWidgetContent",
                    OnGetWidgetContent,
                    p => p.WidgetTypes.Contains(WidgetType.CasinoGuard)
                ),
                _eventBusService.SubscribeSimple("Widgets",
                    "WidgetContentReleased", OnWidgetContentReleased
                ),
                _eventBusService.Subscribe<double>(
                    "BRITEVEX.Machines:MachinesActivity",
                    "AvailableMaxTotalBetChanged",
                    OnMaxBetChanged
                ),
                _eventBusService.Subscribe<double>(
                    "BRITEVEX.Machines:MachinesActivity",
                    "TotalBetChanged",
                    OnTotalBetChanged
                ),
            };
        }

        /// <summary>
        /// Closes widget registration before unsubscribing, as a release event would, so
        /// registration does not stay open after this controller stops.
        /// </summary>
        protected override void OnStop()
        {
            OnWidgetContentReleased();
            _subscriptions.DisposeAll();
        }

        protected override void OnDispose() {}

        private void OnGetWidgetContent(GetWidgetRequest request)
        {
            Log.Info("Widget content received");
            
            _widgetService.UpdateWidgetRequest(request.WidgetRegistrator);
        }

        private void OnWidgetContentReleased()
        {
            Log.Info("Widget content removed");
            _widgetService.CloseWidgetRegistration();
        }
        
        /// <summary>
        /// Max bet and total bet arrive as separate events and update the service independently of
        /// each other.
        /// </summary>
        private void OnMaxBetChanged(double maxBet)
        {
            _widgetService.UpdateMaxBet(maxBet);
        }

        private void OnTotalBetChanged(double totalBet)
        {
            _widgetService.UpdateBet(totalBet);
        }
    }
}
