// Keeps the count of a wall's unread live posts while it runs, and sets the wall read ("unread/ack" of its channels)
// when the player opens it.
using System;
using EventBus;
using SF.Common.Controllers.Infra;
using BRITEVEX.Wall.API.Models;
using BRITEVEX.Wall.Service;

namespace BRITEVEX.Wall.Main.Controller
{
    public class WallUnreadCounterController : ControllerBase
    {
        private readonly IWallMessagesCounterService _counterService;
        private readonly IWallUnreadAcknowledgingService _acknowledgingService;
        private readonly IEventBusService _eventBus;
        private IDisposable _openSubscription;

        public WallUnreadCounterController(IWallMessagesCounterService counterService, IWallUnreadAcknowledgingService acknowledgingService,
            IEventBusService eventBus)
        {
            _counterService = counterService;
            _acknowledgingService = acknowledgingService;
            _eventBus = eventBus;
        }

        public int GetCount(string wallId) => _counterService.GetCount(wallId);

        protected override void OnStart()
        {
            _openSubscription = _eventBus.Subscribe<WallStartParameters>("BRITEVEX.Wall", "OpenWallClicked", OnWallOpened);
        }

        private async void OnWallOpened(WallStartParameters parameters)
        {
            if (parameters == null)
                return;
            _counterService.Reset(parameters.WallId);
            await _acknowledgingService.Acknowledge(parameters.WallId, parameters.Channels);
        }

        protected override void OnStop()
        {
            _openSubscription?.Dispose();
            _counterService.Dispose();
        }
    }
}
