using System;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.HiddenObject.Common;
using BRITEVEX.HiddenObject.Model;
using BRITEVEX.HiddenObject.Service;
using BRITEVEX.HiddenObject.Widget;
using SF.Common.Controllers.Infra;
using XLog;

namespace BRITEVEX.HiddenObject.Controller
{
    /// <summary>
    /// The hidden-object event in the signed-in session: its time from the server, the lobby's feature icon (arena)
    /// and the machines' widget, while the rule engine's progress messages are heard (the progress messaging service
    /// of the session).
    /// </summary>
    public class HiddenObjectRootController : ControllerBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(HiddenObjectRootController));

        private readonly IHiddenObjectService _hiddenObjectService;
        private readonly IControllerFactory _controllerFactory;
        private readonly HiddenObjectProgressMessagingService _progressMessagingService;

        public HiddenObjectRootController(IHiddenObjectService hiddenObjectService, IControllerFactory controllerFactory,
            HiddenObjectProgressMessagingService progressMessagingService)
        {
            _hiddenObjectService = hiddenObjectService;
            _controllerFactory = controllerFactory;
            _progressMessagingService = progressMessagingService;
        }

        protected override async void OnStart()
        {
            IHiddenObjectFeatureModel feature = await _hiddenObjectService.GetFeatureModel();
            if (!IsControllerAlive)
                return;
            if (feature.TimeLeft <= TimeSpan.Zero)
            {
                Log.Info("The hidden-object event is not running");
                return;
            }

            AddController(_controllerFactory.CreateEx<HiddenObjectArenaController>().Build());
            AddController(_controllerFactory.CreateEx<HiddenObjectWidgetController>().Build());
        }
    }
}
