/*
 * Decides whether the Saga left-side panel is offered on a machine and builds its controller when
 * it is. The base PanelActivationController is given the Saga feature string and the SagaMachine
 * panel type. IsEnabled adds a machine-specific condition on top of the base check.
 * CreatePanelController produces a SagaPanelController bound to the request's view context and the
 * canvas it is handed.
 */
using SF.Common.View.CanvasFactory;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Games.API.Games;
using BRITEVEX.LeftSideBar;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Saga.Controller.Machine.Panel;
using BRITEVEX.Segmentation.API;
using EventBus;
using Monosyne.Scene.V3;
using System.Threading.Tasks;

namespace BRITEVEX.Saga.Controller.Machine.Panel
{
    public class SagaPanelActivationController : PanelActivationController
    {
        private readonly IControllerFactory _controllerFactory;
        private readonly IGamesProvider _gamesProvider;

        /// <summary>
        /// Only the four base dependencies go to PanelActivationController. The controller factory
        /// and games provider are kept here for panel creation and the enable check.
        /// </summary>
        public SagaPanelActivationController(ICanvasFactoryProvider factoryProvider,
                                                     IEventBusSubscriber eventBusSubscriber,
                                                     IFeatureProvider featureProvider,
                                                     IModulesOrchestrator orchestrator,
                                                     IControllerFactory controllerFactory,
                                                     IGamesProvider gamesProvider)
            : base(factoryProvider, eventBusSubscriber, featureProvider, orchestrator)
        {
            _controllerFactory = controllerFactory;
            _gamesProvider = gamesProvider;
        }

        /// <summary>
        /// Left empty, so start adds nothing to what the base class does.
        /// </summary>
        protected override void OnStart()
        {
        }

        protected override void OnStop()
        {
        }

        /// <summary>
        /// The panel is enabled only when the base check passes and the requested machine's game is
        /// marked as an adventure room. Because &amp;&amp; short-circuits after the await, the
        /// games repository lookup by Request.MachineId runs only when the base check has already
        /// returned true.
        /// </summary>
        protected override async Task<bool> IsEnabled()
        {
            return await base.IsEnabled() && _gamesProvider.GamesRepository.GetById(Request.MachineId).IsAdventureRoom;
        }

        /// <summary>
        /// These two overrides tell the base class which feature flag and which left panel slot
        /// this controller handles.
        /// </summary>
        protected override GameFeatureString FeatureString => GameFeatureString.Saga;
        protected override LeftPanelType Type => LeftPanelType.SagaMachine;

        /// <summary>
        /// Builds a SagaPanelController with no extra arguments, gives it the request's view
        /// context and the canvas passed in, then finishes it with Build.
        /// </summary>
        protected override LeftPanelFeatureController CreatePanelController(ContainerNode leftPanelCanvas)
        {
            return _controllerFactory.CreateEx<SagaPanelController>(null)
                                     .WithContext(Request.ViewContext)
                                     .WithCanvas(leftPanelCanvas)
                                     .Build();
        }
    }
}
