/*
 * Runs one social bonus session around a SocialBonusGameFlowController. OnInitialize subscribes to
 * the step, finish, room-closed and back-to-lobby events. SetStartData supplies the start params,
 * and OnStartAsync builds the flow controller on their game container and awaits its result. Step
 * events arriving later overwrite StepData on the shared params and are forwarded to the flow
 * controller once it has started. Inside a slot the container is shown over a snapshot of the
 * view, and StopFlow removes the child controller, that showing behavior and the container;
 * finish, room-closed, lobby and stop events each complete this controller.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions;
using Monosyne;
using SF.Common.Controllers.Infra;
using SF.Common.GameState;
using SF.Common.Navigation;
using SF.Common.UI;
using SF.Common.View.Communication;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.SocialBonus.Contracts;
using Monosyne.Ext;

namespace BRITEVEX.SocialBonus.Controller
{ 
    public class FlowLifecycleController : ControllerWithAsyncStartBase
    {
        /// <summary>
        /// Subscription handles from OnInitialize, disposed together in OnStop.
        /// </summary>
        private readonly List<IDisposable> _eventSubscriptions = new List<IDisposable>();
        private readonly IEventBusService _eventBusService;
        private readonly IControllerFactory _controllerFactory;
        private readonly IObservableViewContext _observableViewContext;
        
        /// <summary>
        /// Assigned by SetStartData and passed by reference to the flow controller, so StepData
        /// written here is the StepData the flow controller reads.
        /// </summary>
        private FlowControllerStartParams _startParams;
        private SocialBonusGameFlowController _flowController;
        private IDisposable _showingBehavior;
        /// <summary>
        /// Assigned only when the flow starts inside a slot; StopFlow disposes it.
        /// </summary>
        private Monosyne.Scene.V3.ContainerNode _gameContainerInSlot;
        
        public FlowLifecycleController(IEventBusService eventBusService, 
            IControllerFactory controllerFactory,
            IObservableViewContext observableViewContext)
        {
            _eventBusService = eventBusService;
            _controllerFactory = controllerFactory;
            _observableViewContext = observableViewContext;
        }

        /// <summary>
        /// Decides whether the game container is shown through a snapshot showing behavior.
        /// </summary>
        private bool IsInsideSlot => _observableViewContext.ViewContextApplicationState == ApplicationState.Slot;
        public override bool HasFastInitialization => true;

        protected override void OnInitialize()
        {
            // Step events keep arriving during play; each one goes to OnSocialBonusPlay.
            _eventSubscriptions.Add(_eventBusService.SubscribeDeserializableData<SocialBonusStepData>("BRITEVEX.SocialBonus", "SocialBonusStep", OnSocialBonusPlay));
            _eventSubscriptions.Add(_eventBusService.SubscribeDeserializableData<SocialBonusFinishData>("BRITEVEX.SocialBonus", "SocialBonusFinish", OnSocialBonusFinished));
            _eventSubscriptions.Add(_eventBusService.SubscribeSimple("BRITEVEX.SocialLift", "SocialRoomClosed", OnSocialRoomClosed));
            // The int payload is not used by OnBackToLobby.
            _eventSubscriptions.Add(_eventBusService.Subscribe<int>("General", "BackToLobby", OnBackToLobby));
        }

        protected override async Task OnStartAsync()
        {
            // With no step data there is nothing to play, so the controller completes at once and
            // no flow controller is created.
            if (_startParams.StepData == null)
            {
                Complete(Unit.Nothing);
                return;
            }
 
            if (IsInsideSlot)
            {
                _gameContainerInSlot = _startParams.GameContainer;
                // Shows the game container over a snapshot of the current view; the returned
                // handle is disposed in StopFlow.
                _showingBehavior = SF.Common.UI.ViewContext.ShowingBehaviors<Monosyne.Scene.V3.AbstractNode>.SnapshotBackShowingBehavior().Show(ViewContext.View, _startParams.GameContainer);
            }
            // The flow controller receives this same start params instance, so later StepData
            // updates reach it.
            _flowController = _controllerFactory.CreateEx<SocialBonusGameFlowController>(_startParams).WithContext(ViewContext).WithCanvas(_startParams.GameContainer).Build();
            AddController(_flowController);
 
            // This start task finishes only when the flow controller's result does.
            await _flowController.Result;
        }

        /// <summary>
        /// Has to be called before start; it overwrites StepData on the given params with the
        /// supplied step.
        /// </summary>
        public void SetStartData(SocialBonusStepData stepData, FlowControllerStartParams startParams)
        {
            _startParams = startParams;
            _startParams.StepData = stepData;
        }

        /// <summary>
        /// StepData is updated even before the flow starts, and the play action runs only once the
        /// flow controller reports Started.
        /// </summary>
        private void OnSocialBonusPlay(SocialBonusStepData stepData)
        {
            _startParams.StepData = stepData;
            if (_flowController != null && _flowController.Started)
            {
                // The returned task is not awaited; ProcessPlayAction catches its own exceptions
                // and fails the flow controller.
                _flowController.ProcessPlayAction(_startParams);
            }
        }

        /// <summary>
        /// Does nothing once _flowController is null, so a call from OnBackToLobby followed by one
        /// from OnStop tears down only once.
        /// </summary>
        private void StopFlow()
        {
            if (_flowController != null)
            {
                RemoveController(_flowController);
                _showingBehavior.DisposeIfNotNull();
                // This field is assigned only inside a slot.
                _gameContainerInSlot.DisposeIfNotNull();
                _flowController = null;
            }
        }

        private void OnSocialRoomClosed() => Complete(Unit.Nothing);
            
        private void OnSocialBonusFinished(object finishData) => Complete(Unit.Nothing);
        
        /// <summary>
        /// Tears the flow down before completing, whereas the finish and room-closed handlers only
        /// complete.
        /// </summary>
        private void OnBackToLobby(int destination)
        {
            StopFlow();
            Complete(Unit.Nothing);
        }

        /// <summary>
        /// Subscriptions are disposed first, so no event handler runs during the teardown that
        /// follows.
        /// </summary>
        protected override void OnStop()
        {
            _eventSubscriptions.DisposeAll();
            StopFlow();
            Complete(Unit.Nothing);
        }

        protected override void OnDispose()
        {
        }
    }
}
