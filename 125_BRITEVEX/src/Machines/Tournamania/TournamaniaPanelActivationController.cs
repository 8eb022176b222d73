/*
 * Decides whether the Tournamania left panel may open and builds its controller. The constructor
 * subscribes to the StartTournamania event on the machines activity channel, and each event
 * overwrites the stored game info. IsEnabled requires both the segment check and the unlock check
 * to pass. CreatePanelController starts the contest info request, then builds a
 * TournamaniaGameController that receives that pending task along with the stored game info and
 * the request's machine id. OnDispose ends the subscription before running the base cleanup.
 */
using System;
using System.Threading.Tasks;
using Autofac;
using EventBus;
using BRITEVEX.AutofacExtensions.Factories;
using Monosyne.Scene.V3;
using SF.Common.API;
using SF.Common.View.CanvasFactory;
using SF.Common.Web;
using BRITEVEX.Games.API.Model;
using BRITEVEX.LeftSideBar;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Tournamania.API.Contracts;
using BRITEVEX.Tournamania.API.Contest.Dto;
using BRITEVEX.Contracts.Segments;

namespace BRITEVEX.Machines.Tournamania
{
    public class TournamaniaPanelActivationController : PanelActivationController
    {
        private readonly ITournamaniaService _tournamaniaService;
        private readonly IUnlockFeatureChecker _unlockFeaturesChecker;
        private GameModel _gameInfo;
        /// <summary>
        /// Subscription handle kept so OnDispose can end it; the null-conditional dispose there
        /// also tolerates a missing handle.
        /// </summary>
        private IDisposable _subscriber;

        public TournamaniaPanelActivationController(ICanvasFactoryProvider provider, ITournamaniaService tournamaniaService,
            IEventBusSubscriber eventBusSubscriber, IFeatureProvider featureProvider, IUnlockFeatureChecker unlockFeaturesChecker,
            ModulesOrchestrator orchestrator, IEventBusService eventBusService) : base(provider, eventBusSubscriber, featureProvider, orchestrator)
        {
            _tournamaniaService = tournamaniaService;
            _unlockFeaturesChecker = unlockFeaturesChecker;
            _subscriber = eventBusService.Subscribe<StartTournamaniaDto>("BRITEVEX.Machines:MachinesActivity", "StartTournamania", SetGameInfo);
        }

        /// <summary>
        /// Only this handler assigns _gameInfo, so a panel built before any StartTournamania event
        /// arrives hands null game info to its controller.
        /// </summary>
        private void SetGameInfo(StartTournamaniaDto dto)
        {
            _gameInfo = dto.GameInfo;
        }

        protected override GameFeature Feature { get { return GameFeature.Tournamania; } }

        protected override GameFeatureString FeatureString { get { return GameFeatureString.None; } }

        protected override LeftPanelType Type { get { return LeftPanelType.Tournamania; } }

        protected override Task<bool> IsEnabled()
        {
            // Both checks run synchronously, and the combined result is wrapped in a completed
            // task to fit the asynchronous base signature.
            return Task.FromResult(FeatureProvider.IsSegmentIdEnabled(Feature) && _unlockFeaturesChecker.IsFeatureUnlock(Feature));
        }

        protected override LeftPanelFeatureController CreatePanelController(ContainerNode leftPanelCanvas)
        {
            // The request is started here but not awaited; it is handed over as a task so the game
            // controller can wait for the contest info itself.
            var requestTask = _tournamaniaService.GetContestsInfo(Request.ContestId, Request.MachineId, 3,
                3, true);

            return Orchestrator.MachinesComponentContext.Resolve<IControllerFactory>()
                .CreateEx<TournamaniaGameController>(Scope)
                .WithContext(Request.ViewContext)
                .WithCanvas(leftPanelCanvas)
                .Set(c => c.GameInfo = _gameInfo)
                .Set(controller =>
                {
                    controller.GameId = Request.MachineId;
                })
                .Set(controller =>
                {
                    controller.InfoRequestTask = requestTask;
                })
                .Build();
        }

        protected override void OnStart()
        {
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
            // The subscription is disposed before the base cleanup runs, so the handler is
            // released while the rest of the controller is still intact.
            _subscriber?.Dispose();

            base.OnDispose();
        }
    }
}
