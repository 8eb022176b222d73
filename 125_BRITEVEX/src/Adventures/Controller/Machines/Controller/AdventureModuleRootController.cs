/*
 * Top-level controller of the adventures module: on start it builds five child controllers through
 * the controller factory and attaches them, and on stop it detaches each of them again.
 */
using SF.Common.Controllers.Infra;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Adventures.Controller.Popups;
using EventBus;

namespace BRITEVEX.Adventures.Controller.Machines.Controller
{
    public class AdventureModuleRootController : ControllerBase
    {
        private readonly IControllerFactory _controllerFactory;

        private AdventuresWidgetActivationController _adventuresWidgetActivationController;
        private AdventurePanelActivationController _adventuresPanelActivationController;
        private AdventuresCommunicationController _adventuresCommunicationController;
        private AdventuresAssetsPreloadController _preloadController;
        private AdventureInfoScreenController _adventureInfoScreenController;

        public AdventureModuleRootController(IControllerFactory controllerFactory, IEventBusService eventBusSubscriber)
        {
            _controllerFactory = controllerFactory;
        }

        protected override void OnStart()
        {
            // All children are created and built before any is added, so an exception during
            // creation leaves none of them attached.
            _adventuresWidgetActivationController = _controllerFactory.CreateEx<AdventuresWidgetActivationController>().Build();
            _adventuresPanelActivationController = _controllerFactory.CreateEx<AdventurePanelActivationController>().Build();
            _adventuresCommunicationController = _controllerFactory.CreateEx<AdventuresCommunicationController>().Build();
            _preloadController = _controllerFactory.CreateEx<AdventuresAssetsPreloadController>().Build();
            _adventureInfoScreenController = _controllerFactory.CreateEx<AdventureInfoScreenController>().Build();

            // Children are attached in this order, which puts the info screen controller ahead of
            // the preload controller even though it was created after it.
            AddController(_adventuresWidgetActivationController);
            AddController(_adventuresPanelActivationController);
            AddController(_adventuresCommunicationController);
            AddController(_adventureInfoScreenController);
            AddController(_preloadController);
        }

        protected override void OnInitialize()
        {
        }

        /// <summary>
        /// A field is still null when OnStart never ran or threw before creating that child, so its
        /// removal is skipped.
        /// </summary>
        protected override void OnStop()
        {
            // The communication controller is removed here, like the other children.
            if (_adventuresWidgetActivationController != null)
                RemoveController(_adventuresWidgetActivationController);
            if (_adventuresPanelActivationController != null)
                RemoveController(_adventuresPanelActivationController);
            if (_adventuresCommunicationController != null)
                RemoveController(_adventuresCommunicationController);

            if (_preloadController != null)
                RemoveController(_preloadController);

            if (_adventureInfoScreenController != null)
                RemoveController(_adventureInfoScreenController);
        }

        protected override void OnDispose()
        {
        }
    }
}
