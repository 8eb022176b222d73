using System;
using System.Collections.Generic;
using EventBus;
using EventBus.Extensions;
using Monosyne.Ext;
using SF.Common.Controllers.Infra;

namespace BRITEVEX.SicBoWrapper.Controller
{
    /// <summary>
    /// The sic bo wrapper's root controller, in its plainest form: what the sic bo game tells its wrapper
    /// ("BRITEVEX.SicBoWrapper"/"CloseSicBo": the auto-shown sic bo closed) goes on to the machine, which the roulette's
    /// view tells directly ("BRITEVEX.Machines:SlotActivities"/"CloseSicBo"), so the machine's start goes on.
    /// </summary>
    public class SicBoWrapperController : ControllerBase
    {
        private readonly IEventBusService _eventBusService;
        private readonly List<IDisposable> _subscriptions = new List<IDisposable>();

        public SicBoWrapperController(IEventBusService eventBusService)
        {
            _eventBusService = eventBusService;
        }

        protected override void OnInitialize()
        {
            _subscriptions.Add(_eventBusService.SubscribeSimple("BRITEVEX.SicBoWrapper", "CloseSicBo", OnCloseSicBo));
        }

        private void OnCloseSicBo()
        {
            _eventBusService.PublishSimple("BRITEVEX.Machines:SlotActivities", "CloseSicBo");
        }

        protected override void OnDispose()
        {
            _subscriptions.DisposeAll();
            _subscriptions.Clear();
        }
    }
}
