/*
 * Opens the hidden-object machine flow when its feature icon is clicked in the arena. Starting the
 * controller subscribes to the event bus, and each matching click runs HandleFeatureIconClick on
 * the thread environment's task scheduler. That handler fetches machine progress behind an overlay
 * and a view lock. It then either executes the game screen command, when every item to collect is
 * collected, or adds an info controller.
 */
namespace BRITEVEX.HiddenObject.Controller
{
    using System.Linq;
    using System.Threading.Tasks;
    using Command;
    using EventBus;
    using Model;
    using Service;
    using SF.Common.Controllers.Infra;
    using SF.Common.View;
    using AutofacExtensions.Controllers;
    using AutofacExtensions.Factories;
    using Monosyne;
    using Monosyne.Threading;
    using Segmentation.API;

    public class HiddenObjectArenaController : UIControllerBase
    {
        readonly IEventBusSubscriber _eventBusSubscriber;        
        readonly IThreadEnvironment _threadEnvironment;
        readonly ICommandFactory _commandFactory;
        readonly IHiddenObjectService _hiddenObjectService;
        readonly IControllerFactory _controllerFactory;

        public HiddenObjectArenaController(
            UIFactory uiFactory,
            IOverlayFactory overlayFactory,
            IEventBusSubscriber eventBusSubscriber,            
            IThreadEnvironment threadEnvironment,
            ICommandFactory commandFactory,
            IHiddenObjectService hiddenObjectService, 
            IControllerFactory controllerFactory) : base(uiFactory, overlayFactory)
        {
            _eventBusSubscriber = eventBusSubscriber;
            _threadEnvironment = threadEnvironment;
            _commandFactory = commandFactory;
            _hiddenObjectService = hiddenObjectService;
            _controllerFactory = controllerFactory;
        }

        protected override void OnInitialize()
        {
        }

        protected override void OnStart()
        {
            ObserveEventSreamEvents();
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
        }

        async Task HandleFeatureIconClick()
        {
            HiddenObjectMachineProgressModel progress;

            // Both the overlay and the view lock are released as soon as the progress call
            // returns, before either screen is opened.
            using(OverlayFactory.Show(ViewContext))
            using(await ViewContext.Lock(StopToken))
                progress = await _hiddenObjectService.GetMachineProgress();

            // The controller can stop during the await, so its state is checked again here; an
            // empty progress opens nothing.
            if(!IsControllerAlive || progress.IsEmpty)
                return;

            // All is true for an empty ToCollectItems list, so a progress with no items to collect
            // also opens the game screen.
            if(progress.ToCollectItems.All(i => i.IsCollected))
                await _commandFactory
                    .Get<HiddenObjectShowGameScreenCommand>()
                    .Execute(this);
            else
                await this.CreateAndAddController<HiddenObjectInfoController, Unit>(_controllerFactory, OverlayFactory);
        }

        void ObserveEventSreamEvents()
        {            
            // Only clicks whose payload is HiddenObjectsMachine pass the filter; passing StopToken
            // to StartNew cancels a handler that has not started when the controller stops.
            _eventBusSubscriber.Subscribe<GameFeature>("BRITEVEX.Arena", "FeatureIconClicked",
                r => Task.Factory.StartNew(HandleFeatureIconClick, StopToken, TaskCreationOptions.None, _threadEnvironment.TaskScheduler),
                r => r == GameFeature.HiddenObjectsMachine);
        }
    }
}
