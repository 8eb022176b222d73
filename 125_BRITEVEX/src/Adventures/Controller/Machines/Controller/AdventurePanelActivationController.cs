/*
 * Left-panel activation for adventures: it decides whether the adventure panel may open on the
 * requested machine and, if so, builds the progress controller that fills the panel canvas.
 */
using System.Threading.Tasks;
using Autofac;
using EventBus;
using Monosyne.Scene.V3;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Games.API.Games;
using BRITEVEX.LeftSideBar;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.Segmentation.API;
using SF.Common.View.CanvasFactory;

namespace BRITEVEX.Adventures.Controller.Machines.Controller
{
    public class AdventurePanelActivationController : PanelActivationController
    {
        private readonly IGamesProvider _gamesProvider;
        private readonly IRemoteAssetsHandler _assetsHandler;

        public AdventurePanelActivationController(IGamesProvider gamesProvider,
            ICanvasFactoryProvider factoryProvider,
            IEventBusSubscriber eventBusSubscriber,
            IFeatureProvider featureProvider,
            IModulesOrchestrator orchestrator,
            IRemoteAssetsHandler assetsHandler)
            : base(factoryProvider, eventBusSubscriber, featureProvider, orchestrator)
        {
            _gamesProvider = gamesProvider;
            _assetsHandler = assetsHandler;
        }

        protected override void OnStart()
        {
        }

        protected override void OnStop()
        {
        }

        /// <summary>
        /// &amp;&amp; binds tighter than ?:, so both the segment check and the machine's
        /// adventure-room flag must hold. Only then is the panel's asset tag requested, and the
        /// result of that request becomes the answer; otherwise false is returned without loading
        /// anything.
        /// </summary>
        protected override Task<bool> IsEnabled()
        {
            return FeatureProvider.IsSegmentIdEnabled(Feature) &&
                   _gamesProvider.GamesRepository.GetById(Request.MachineId).IsAdventureRoom
                ? _assetsHandler.RequestAndWait("adventures_into_machine")
                : Task.FromResult(false);
        }

        protected override GameFeature Feature => GameFeature.AdventurePanel;
        protected override GameFeatureString FeatureString => GameFeatureString.None;
        protected override LeftPanelType Type => LeftPanelType.Adventure;

        /// <summary>
        /// The factory is resolved from the orchestrator's machines component context rather than
        /// injected, and the new controller receives the request's view context and the panel
        /// canvas.
        /// </summary>
        protected override LeftPanelFeatureController CreatePanelController(ContainerNode leftPanelCanvas)
        {
            return Orchestrator.MachinesComponentContext.Resolve<IControllerFactory>()
                .CreateEx<AdventuresProgressController>()
                .WithContext(Request.ViewContext)
                .WithCanvas(leftPanelCanvas)
                .Build();
        }
    }
}
