// The wall feature's root: opens the clan wall on "BRITEVEX.Wall"/"OpenWallClicked" (the wall's start parameters: its
// members become the posts' senders) until the wall's controller ends, and runs the live posts' notifications.
using System;
using EventBus;
using SF.Common.Controllers.Infra;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Wall.API.Models;
using BRITEVEX.Wall.Service;
using XLog;

namespace BRITEVEX.Wall.Main.Controller
{
    public class WallRootController : ControllerBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(WallRootController));

        private readonly IEventBusService _eventBus;
        private readonly IControllerFactory _controllerFactory;
        private readonly IWallUsersInfoService _usersInfoService;
        private IDisposable _openSubscription;
        private WallMainController _wallController;

        public WallRootController(IEventBusService eventBus, IControllerFactory controllerFactory, IWallUsersInfoService usersInfoService)
        {
            _eventBus = eventBus;
            _controllerFactory = controllerFactory;
            _usersInfoService = usersInfoService;
        }

        protected override void OnStart()
        {
            AddController(_controllerFactory.CreateEx<WallMessagesNotifyController>().Build());
            AddController(_controllerFactory.CreateEx<WallUnreadCounterController>().Build());
            _openSubscription = _eventBus.Subscribe<WallStartParameters>("BRITEVEX.Wall", "OpenWallClicked", OpenWall);
        }

        private async void OpenWall(WallStartParameters parameters)
        {
            if (parameters == null || string.IsNullOrEmpty(parameters.WallId))
            {
                Log.Error("The wall cannot open without its start parameters.");
                return;
            }

            if (_wallController != null)
                RemoveController(_wallController);

            _usersInfoService.SetUsers(parameters.WallId, parameters.Users);
            var controller = _controllerFactory.CreateEx<WallMainController, WallStartParameters>(parameters)
                .WithContext(parameters.ViewContext)
                .Build();
            _wallController = controller;
            AddController(controller);
            await controller.Result;
            if (IsControllerAlive && _wallController == controller)
            {
                _wallController = null;
                RemoveController(controller);
            }
        }

        protected override void OnStop()
        {
            _openSubscription?.Dispose();
            _openSubscription = null;
        }
    }
}
