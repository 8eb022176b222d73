/*
 * Drives a multi-step feature tutorial for the type named by Type. On start it loads that type's
 * steps from the tutorial service and skips the tutorial when there are none. Otherwise it asks
 * the service for the active step, lets the subclass build a step activator, subscribes to the
 * activator's events and activates that step. The activator's action and completion events go
 * through handlers that run the subclass's step logic, advance the service, publish event-bus
 * messages, log analytics and grant rewards, then either activate the service's next active step
 * or complete the tutorial. Stopping or completing unsubscribes from the activator and removes it.
 */
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using EventBus;
using Monosyne.Scene.V3;
using BRITEVEX.Analytics;
using SF.Common.Controllers.Infra;
using SF.Common.Logging;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.ServerPublisher.ContentUrlLoadHelper;
using BRITEVEX.Tutorial.Api.Model;
using BRITEVEX.Tutorial.Service;
using BRITEVEX.Tutorial.View;
using XLog;
using BRITEVEX.SkuHandler.API.Command;

namespace BRITEVEX.Tutorial.Controller
{
    public abstract class FeatureTutorialControllerBase : UIControllerBase, ICommandFactoryAware
    {
        /// <summary>
        /// Only stored here, through SetViewContainer; subclasses decide whether to use it.
        /// </summary>
        protected ContainerNode ViewContainer;
        /// <summary>
        /// Starts as the shared empty activator so RemoveTutorial can run before start finishes;
        /// PrepareAndStartTutorial also compares against this instance to tell that the subclass
        /// supplied no activator.
        /// </summary>
        protected ITutorialStepActivator StepActivator = EmptyTutorialStepActivator.Instance;
        /// <summary>
        /// Filled by PrepareAndStartTutorial; IsLastStep compares a step's position against the
        /// position of its last element.
        /// </summary>
        protected TutorialStepModel[] Steps = new TutorialStepModel[0];

        protected readonly SlotomaniaAnalytics Analytics;
        private readonly ITutorialService _tutorialService;
        private readonly IRemoteAssetsHandler _assetsHandler;
        private readonly ICommandFactory _commandFactory;
        private readonly IEventBusPublisher _eventBusPublisher;
        /// <summary>
        /// Set by ActivateStep to the step most recently handed to the activator.
        /// </summary>
        protected TutorialStepModel CurrentStep;

        /// <summary>
        /// Key for every tutorial-service call, analytics event and event-bus payload this
        /// controller sends.
        /// </summary>
        public abstract string Type { get; }

        protected FeatureTutorialControllerBase(IUIFactory uiFactory,
                                                IOverlayFactory overlayFactory,
                                                ITutorialService tutorialService,
                                                IRemoteAssetsHandler assetsHandler, 
                                                ICommandFactory commandFactory,
                                                IEventBusPublisher eventBusPublisher,
                                                SlotomaniaAnalytics analytics) 
            : base(uiFactory, overlayFactory)
        {
            _tutorialService = tutorialService;
            _assetsHandler = assetsHandler;
            _commandFactory = commandFactory;
            _eventBusPublisher = eventBusPublisher;
            Analytics = analytics;
        }

        public ICommandFactory CommandFactory => _commandFactory;

        public IRemoteAssetsHandler AssetsHandler => _assetsHandler;
        public ITutorialService TutorialService => _tutorialService;
        public IEventBusPublisher EventBusPublisher => _eventBusPublisher;

        protected override void OnInitialize()
        {

        }

        /// <summary>
        /// Runs the async preparation without making the controller's start call wait for the
        /// service.
        /// </summary>
        protected override async void OnStart()
        {
            await PrepareAndStartTutorial();
        }

        protected async Task PrepareAndStartTutorial()
        {
            // An empty step list means there is nothing to show, so the tutorial is skipped and no
            // activator is created.
            Steps = await TutorialService.GetSteps(Type);
            if (Steps.Length == 0)
            {
                await SkipTutorial();
                return;
            }
            var step = await _tutorialService.GetActiveStep(Type);
            // The controller may have been stopped while the service call was pending, so nothing
            // further is set up.
            if (!IsControllerAlive)
            {
                return;
            }
            StepActivator = await InitStepActivator();
            // Getting the empty activator back means nothing can be shown, so no listeners are
            // attached and no step is activated.
            if (!IsControllerAlive || StepActivator == EmptyTutorialStepActivator.Instance)
            {
                return;
            }
            // Subscribing before ActivateStep means an event raised while the step is being
            // activated is already handled.
            SubscribeStepActivatorListeners();
            ActivateStep(step);
        }

        /// <summary>
        /// Compares positions, not instances: with step positions 1, 2, 3, any step whose Position
        /// is 3 counts as last.
        /// </summary>
        private bool IsLastStep(TutorialStepModel step)
        {
            return step.Position == Steps.Last().Position;
        }

        /// <summary>
        /// Logs the start-step analytics event with the position formatted in the invariant
        /// culture, records the step as current, then hands it to the activator.
        /// </summary>
        protected virtual void ActivateStep(TutorialStepModel step)
        {
            Analytics.LogEvent(BRITEVEX.Analytics.EventStreaming.Events.ES.StartTutorialStepEvent(Type, step.Position.ToString(CultureInfo.InvariantCulture)));
            Log.Info(LogCategory.Feature | LogCategory.Api, $"Tutorial: activate step {step.Position}");
            CurrentStep = step;
            StepActivator.ActivateStep(step);
        }

        protected abstract Task<ITutorialStepActivator> InitStepActivator();
        protected abstract void ProcessStepAction(TutorialStepModel stepData);
        protected abstract XLog.Logger Log { get; }
        
        protected async void OnStepActionActivated(TutorialStepModel step)
        {
            await StepActionActivated(step);
        }

        /// <summary>
        /// Order matters: the subclass handles the action first, then the service is told to
        /// proceed, and TutorialStepSaved with the step as payload is published only if the
        /// controller is still alive after that call.
        /// </summary>
        protected async Task StepActionActivated(TutorialStepModel step)
        {
            Log.Info(LogCategory.Feature | LogCategory.Api, $"Tutorial: current step {step.Position} action activated");
            ProcessStepAction(step);
            await TutorialService.Proceed(Type);
            if (!IsControllerAlive)
            {
                return;
            }
            Log.Info(LogCategory.Feature | LogCategory.Api, $"Tutorial: current step {step.Position} action completed");
            _eventBusPublisher.Publish("BRITEVEX.Tutorial", "TutorialStepSaved", step);
        }

        protected async void OnStepCompleted(TutorialStepModel step)
        {
            await StepCompleted(step);
        }

        /// <summary>
        /// Logs the finish analytics event, publishes TutorialStepCompleted with the type, passes
        /// the step's rewards to the sku post-processor command, then moves on or finishes.
        /// </summary>
        protected async Task StepCompleted(TutorialStepModel step)
        {
            Analytics.LogEvent(BRITEVEX.Analytics.EventStreaming.Events.ES.FinishTutorialStepEvent(Type, step.Position.ToString(CultureInfo.InvariantCulture)));
            Log.Info(LogCategory.Feature | LogCategory.Api, $"Tutorial: current step {step.Position} completed");
            _eventBusPublisher.Publish("BRITEVEX.Tutorial", "TutorialStepCompleted", Type);
            _commandFactory.Get<ISkuHandlerPostProcessorCommand>().Execute(step.Rewards);
            if (!IsLastStep(step))
            {
                // The next step is asked from the service rather than taken from Steps, so the
                // service decides what follows.
                await ActivateNextStep();
            }
            else
            {
                // The controller is removed from its parent before the tutorial list is refreshed.
                CompleteTutorial();
                await UpdateTutorials();
            }
        }

        private Task UpdateTutorials()
        {
            //обновим трибуты для других туторов и всяких штуковин
            return _tutorialService.RetrieveTutorials();
        }

        /// <summary>
        /// Unsubscribes from and removes the activator; the same work also runs in
        /// CompleteTutorial.
        /// </summary>
        protected override void OnStop()
        {
            RemoveTutorial();
        }

        protected override void OnDispose()
        {

        }

        private async Task ActivateNextStep()
        {
            // The alive check after the call keeps a stopped controller from activating a step.
            var step = await _tutorialService.GetActiveStep(Type);
            if (!IsControllerAlive)
            {
                return;
            }
            ActivateStep(step);
        }

        private void SubscribeStepActivatorListeners()
        {
            StepActivator.StepActionActivated += OnStepActionActivated;
            StepActivator.StepCompleted += OnStepCompleted;
        }

        private void UnsubscribeStepActivatorListeners()
        {
            StepActivator.StepActionActivated -= OnStepActionActivated;
            StepActivator.StepCompleted -= OnStepCompleted;
        }

        /// <summary>
        /// TutorialCompleted is published before the service records the skip, so a waiter such as
        /// ShowTutorialCommand is released even when the tutorial had no steps.
        /// </summary>
        private async Task SkipTutorial()
        {
            Log.Info(LogCategory.Feature | LogCategory.Api, $"Tutorial: tutorial {Type} was skiped");
            _eventBusPublisher.Publish("BRITEVEX.Tutorial", "TutorialCompleted", Type);
            await _tutorialService.Skip(Type);
        }

        /// <summary>
        /// Tears down the activator, announces completion with the type as payload, then detaches
        /// itself from its parent if there is one.
        /// </summary>
        protected void CompleteTutorial()
        {
            Log.Info(LogCategory.Feature | LogCategory.Api, $"Tutorial: tutorial {Type} was completed");
            RemoveTutorial();
            _eventBusPublisher.Publish("BRITEVEX.Tutorial", "TutorialCompleted", Type);
            Parent?.RemoveController(this);
        }

        protected virtual void RemoveTutorial()
        {
            UnsubscribeStepActivatorListeners();
            StepActivator.Remove();
        }

        public void SetViewContainer(ContainerNode viewContainer)
        {
            ViewContainer = viewContainer;
        }
    }
}
