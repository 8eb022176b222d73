/*
 * Runs the onboarding-progress tutorial. At start it loads the progress view and the reward-coins
 * view in parallel and attaches them. For each step it then gets a progress controller from
 * StepProgressControllerFactory, chosen by the step's data type. That step controller reports back
 * through three events, which are forwarded to the base StepActionActivated and StepCompleted. It
 * is removed before completion, so at most one is live at a time. Invalid step data shows an error
 * popup and completes the whole tutorial. After the first start, later starts only refresh the
 * progress view for the current step.
 */
using System;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using SF.Common.Logging;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Analytics;
using BRITEVEX.Analytics.EventStreaming.Events;
using BRITEVEX.CommonViews.Popups;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.Tutorial.Api.Dto.StepData;
using BRITEVEX.Tutorial.Api.Model;
using BRITEVEX.Tutorial.Service;
using BRITEVEX.Tutorial.View;
using BRITEVEX.Tutorial.View.OnBoarding;
using BRITEVEX.AutofacExtensions.Controllers;
using XLog;

namespace BRITEVEX.Tutorial.Controller.OnBoarding.OnBoardingProgress
{
    public class OnBoardingProgressTutorialController : FeatureTutorialControllerBase
    {
        private readonly StepProgressControllerFactory _stepControllerFactory;

        protected override Logger Log => XLog.LogManager.Default.GetLogger("OnBoardingProgressTutorialController");

        /// <summary>
        /// Holds the live step controller or null. RemoveCurrentStepProgressController unhooks and
        /// detaches it before a new one is built.
        /// </summary>
        private StepProgressBaseController _stepProgressController;
        public override string Type => "OnBoardingProgress";

        private OnBoardingProgressTutorialView _tutorialView;
        private OnBoardingProgressCoinsView _tutorialRewardCoinsView;
        /// <summary>
        /// Set on the first OnStart. Later starts skip base.OnStart and only refresh the progress
        /// display.
        /// </summary>
        private bool _isInitialized;

        public OnBoardingProgressTutorialController(UIFactory uiFactory, IOverlayFactory overlayFactory, 
            ITutorialService tutorialService, IRemoteAssetsHandler assetsHandler, 
            CommandFactory commandFactory, global::EventBus.IEventBusPublisher eventBusPublisher, 
            SlotomaniaAnalytics analytics, StepProgressControllerFactory stepControllerFactory) 
            : base(uiFactory, overlayFactory, tutorialService, assetsHandler, commandFactory, eventBusPublisher, analytics)
        {
            _stepControllerFactory = stepControllerFactory;
        }

        protected override void OnStart()
        {
            if (_isInitialized)
            {
                // With no current step, a repeated start does nothing further.
                if (CurrentStep != null)
                {
                    _tutorialView.InitStepProgress(CurrentStep.StepData);
                }

                return;
            }

            _isInitialized = true;

            base.OnStart();
        }

        protected override async Task<ITutorialStepActivator> InitStepActivator()
        {
            // Both loads are started before either is awaited, so they run concurrently, and both
            // receive StopToken.
            var createTutorialViewTask = UIFactory.CreateAndInitializeAsync<OnBoardingProgressTutorialView>(StopToken);
            var createCoinsViewTask = UIFactory.CreateAndInitializeAsync<OnBoardingProgressCoinsView>(StopToken);
            var createViewTasks = Task.WhenAll(createTutorialViewTask, createCoinsViewTask);

            // WhenAll rethrows a fault or cancellation from either load. Every non-success outcome
            // is then caught by the status check that follows.
            try
            {
                await createViewTasks;
            }
            catch (Exception)
            {
                // A failed or cancelled load is handled by the status check below.
            }

            // This also bails out if the controller died while awaiting. Any view that did finish
            // loading is disposed, so a half success leaves nothing behind, and the empty
            // activator stands in.
            if (!IsControllerAlive || createViewTasks.Status != TaskStatus.RanToCompletion)
            {
                Log.Error(LogCategory.Feature | LogCategory.Resources, "OnBoardingProgressTutorial: failed to create resources");

                if (createTutorialViewTask.Status == TaskStatus.RanToCompletion)
                {
                    createTutorialViewTask.Result.DisposeIfNotNull();
                }

                if (createCoinsViewTask.Status == TaskStatus.RanToCompletion)
                {
                    createCoinsViewTask.Result.DisposeIfNotNull();
                }

                return EmptyTutorialStepActivator.Instance;
            }

            _tutorialView = createTutorialViewTask.Result;
            // Initialize gets the highest valid groupId over all steps. For example, groupIds 0,
            // 2, 3, 2 give 3, because 0 is filtered out as invalid.
            _tutorialView.Initialize(GetMaxGroupValue());
            // The progress view goes under ViewContainer, while the coins view goes on the root
            // view of ViewContext; RemoveActivator and RemoveCoinsAnim undo these in the same
            // places.
            ViewContainer.AddChild(_tutorialView);

            _tutorialRewardCoinsView = createCoinsViewTask.Result;
            ViewContext.View.AddChild(_tutorialRewardCoinsView);

            // The progress view itself is the step activator.
            return _tutorialView;
        }

        /// <summary>
        /// Scans every step and returns 0 when no step has valid data.
        /// </summary>
        private int GetMaxGroupValue()
        {
            var maxGroupValue = 0;

            foreach (var tooltip in Steps)
            {
                if (!IsStepDataValid(tooltip.StepData))
                {
                    continue;
                }

                var groupId = tooltip.StepData.GetData<OnBoardingProgressStepData>().groupId;

                if (groupId > maxGroupValue)
                {
                    maxGroupValue = groupId;
                }

            }

            return maxGroupValue;
        }

        private bool IsStepDataValid(StepDataModel stepData)
        {
            // A step is valid only if it carries OnBoardingProgressStepData with a positive
            // groupId. Missing data and a groupId of 0 or below are both rejected.
            var onBoardingProgressStepData = stepData.GetData<OnBoardingProgressStepData>();

            // filter step data
            return onBoardingProgressStepData != null
                   && onBoardingProgressStepData.groupId > 0;
        }

        protected override void ProcessStepAction(TutorialStepModel stepData)
        {
        }

        /// <summary>
        /// The order matters. The old controller is removed, and the new one is built and its
        /// listeners hooked before HandleStepProgress runs. This is needed because a step
        /// controller can raise its events synchronously: the empty controller fires
        /// StepActivatedAndCompleted inside HandleStepProgress. Base activation runs last.
        /// </summary>
        protected override void ActivateStep(TutorialStepModel step)
        {
            if (!IsStepDataValid(step.StepData))
            {
                // Invalid data skips step controllers and base activation altogether.
                HandleTutorialError();

                return;
            }

            RemoveCurrentStepProgressController();

            AddStepProgressController(step);

            _stepProgressController.HandleStepProgress();

            base.ActivateStep(step);
        }

        /// <summary>
        /// Fire-and-forget handler. It awaits the popup task, then completes the whole tutorial
        /// unless the controller stopped in the meantime.
        /// </summary>
        private async void HandleTutorialError()
        {
            await CreateAndShowOopsPopup();
            if (!IsControllerAlive)
            {
                return;
            }

            CompleteTutorial();
        }

        private Task CreateAndShowOopsPopup()
        {
            // Shows the generic something-went-wrong popup over ViewContext with the snapshot-back
            // showing behaviour, bound to StopToken.
            return this.CreateAndShowPopup<GenericPopupResult, AbstractNode>(
                OverlayFactory,
                () => UIFactory.CreateAndInitialize<GenericErrorPopup>().SomethingWentWrong(),
                ViewContext, SF.Common.UI.ViewContext.ShowingBehaviors<AbstractNode>.SnapshotBackShowingBehavior(),
                StopToken);
        }

        private void AddStepProgressController(TutorialStepModel step)
        {
            // Gives the step controller this controller's step, view context and both views, so it
            // draws into views that this controller adds and removes.
            var parameters = new StepProgressParameters(step, ViewContext, _tutorialView, _tutorialRewardCoinsView);
            _stepProgressController = _stepControllerFactory.GetStepProgressController(parameters);

            // Listeners are hooked before AddController, and ActivateStep calls HandleStepProgress
            // only after both.
            AddStepProgressControllerListeners();

            AddController(_stepProgressController);
        }

        /// <summary>
        /// Does nothing when no step controller is live. Otherwise it unhooks, detaches and clears
        /// the field, so OnDispose and later calls no longer touch it.
        /// </summary>
        private void RemoveCurrentStepProgressController()
        {
            if (_stepProgressController == null)
            {
                return;
            }

            RemoveStepProgressControllerListeners();

            RemoveController(_stepProgressController);
            _stepProgressController = null;
        }

        private void AddStepProgressControllerListeners()
        {
            _stepProgressController.StepActionActivated += OnCurrentStepActionActivated;
            _stepProgressController.StepCompleted += OnCurrentStepCompleted;
            _stepProgressController.StepActivatedAndCompleted += OnCurrentStepActivatedAndCompleted;
        }

        private void RemoveStepProgressControllerListeners()
        {
            _stepProgressController.StepActionActivated -= OnCurrentStepActionActivated;
            _stepProgressController.StepCompleted -= OnCurrentStepCompleted;
            _stepProgressController.StepActivatedAndCompleted -= OnCurrentStepActivatedAndCompleted;
        }

        /// <summary>
        /// The handlers are async void because the step events are plain Action delegates.
        /// </summary>
        private async void OnCurrentStepActionActivated(TutorialStepModel step)
        {
            await StepActionActivated(step);
        }

        private async void OnCurrentStepCompleted(TutorialStepModel step)
        {
            // Removing first means that if completion activates the next step, ActivateStep finds
            // no old controller left to remove.
            RemoveCurrentStepProgressController();

            await StepCompleted(step);
        }

        /// <summary>
        /// Handles a step that is done as soon as it starts, such as the empty controller or a
        /// reach-level step whose target is already met. It reports activation, then completion,
        /// and stops between the two if the controller died.
        /// </summary>
        private async void OnCurrentStepActivatedAndCompleted(TutorialStepModel step)
        {
            RemoveCurrentStepProgressController();

            await StepActionActivated(step);
            if (!IsControllerAlive)
            {
                return;
            }

            await StepCompleted(step);
        }

        private void RemoveCoinsAnim()
        {
            if (_tutorialRewardCoinsView != null)
            {
                // Takes the coins view out of the root view and clears the field, so a second call
                // does nothing.
                ViewContext.View.RemoveChild(_tutorialRewardCoinsView, RemoveMode);
                _tutorialRewardCoinsView = null;
            }
        }

        private void RemoveActivator()
        {
            if (_tutorialView != null)
            {
                ViewContainer.RemoveChild(_tutorialView, RemoveMode);
                _tutorialView = null;
            }
        }

        protected override async void OnStop()
        {
            // The group-completed flow sends StepCompleted only after its animations, and only
            // while the controller is alive. When stopping in the middle of that flow, the step is
            // completed here instead. Because the method is async void, base.OnStop runs only
            // after that await.
            if (CurrentStep != null && _stepProgressController != null && _stepProgressController.IsGroupStepCompletedFlowInProcess)
            {
                RemoveCurrentStepProgressController();
                await StepCompleted(CurrentStep);
            }

            base.OnStop();
        }

        protected override void OnDispose()
        {
            // Only the listeners are unhooked here. Both views are then taken out of the scene.
            if (_stepProgressController != null)
            {
                RemoveStepProgressControllerListeners();
            }

            RemoveCoinsAnim();
            RemoveActivator();
        }
    }
}
