/*
 * Shared base for controllers that each run one onboarding-progress step. It holds the parameters
 * (the step plus the parent's progress and coins views), the bus subscriber and analytics.
 * Subclasses implement HandleStepProgress and report outcomes through three events that the parent
 * controller listens to. It also provides the group-completed flow. That flow logs analytics,
 * plays the progress view's completion animation (with or without praise) and then the coins
 * animation, and raises StepCompleted. The flow is flagged as in progress meanwhile so the parent
 * can finish the step if stopped.
 */
using System;
using System.Threading.Tasks;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.Analytics;
using BRITEVEX.Analytics.EventStreaming.Events;
using BRITEVEX.Tutorial.Api.Dto.StepData;
using BRITEVEX.Tutorial.Api.Model;
using BRITEVEX.Tutorial.View.OnBoarding;

namespace BRITEVEX.Tutorial.Controller.OnBoarding.OnBoardingProgress
{
    public abstract class StepProgressBaseController : UIControllerBase
    {
        private readonly global::EventBus.IEventBusSubscriber _eventBusSubscriber;
        private readonly SlotomaniaAnalytics _analytics;
        private readonly StepProgressParameters _parameters;
        /// <summary>
        /// True from the start of ShowGroupStepsCompletedFlow until StepCompleted is sent. It stays
        /// true if the controller died mid-animation, because that path returns before clearing it.
        /// </summary>
        private bool _isGroupStepCompletedFlowInProcess;

        public abstract void HandleStepProgress();

        #region Properties

        public global::EventBus.IEventBusSubscriber EventBusSubscriber => _eventBusSubscriber;
        protected SlotomaniaAnalytics Analytics => _analytics;

        public OnBoardingProgressTutorialView TutorialView => _parameters.TutorialView;
        public OnBoardingProgressCoinsView RewardCoinsView => _parameters.TutorialRewardCoinsView; 
        public TutorialStepModel Step => _parameters.Step;
        public bool IsGroupStepCompletedFlowInProcess => _isGroupStepCompletedFlowInProcess;

        #endregion

        #region Events

        /// <summary>
        /// Each event starts with an empty handler, so raising it needs no null check even after
        /// the parent unhooks its listeners.
        /// </summary>
        public event Action<TutorialStepModel> StepCompleted = c => { };
        public event Action<TutorialStepModel> StepActionActivated = c => { };
        public event Action<TutorialStepModel> StepActivatedAndCompleted = c => { };

        #endregion

        #region Constructors

        protected StepProgressBaseController(StepProgressParameters parameters,
            UIFactory uiFactory, IOverlayFactory overlayFactory,
            global::EventBus.IEventBusSubscriber eventBusSubscriber, SlotomaniaAnalytics analytics)
            : base(uiFactory, overlayFactory)
        {
            SetViewContext(parameters.ViewContext);
            
            _parameters = parameters;
            _eventBusSubscriber = eventBusSubscriber;
            _analytics = analytics;
        }

        #endregion

        public override bool HasFastInitialization => true;

        #region ControllerBase implementation

        protected override void OnInitialize()
        {
        }

        protected override void OnStart()
        {
        }

        #endregion

        #region Step events

        protected void SendStepCompletedEvent(TutorialStepModel step)
        {
            StepCompleted(step);
        }

        protected void SendStepActionActivatedEvent(TutorialStepModel step)
        {
            StepActionActivated(step);
        }

        protected void SendStepActivatedAndCompletedEvent(TutorialStepModel step)
        {
            StepActivatedAndCompleted(step);
        }

        #endregion

        #region Utils

        /// <summary>
        /// A step is last in its group when current reaches total. For example, current 3 of total
        /// 3 is last, and so is 4 of 3 after an overshoot.
        /// </summary>
        protected bool IsGroupLastStep(TutorialStepModel step)
        {
            return step.StepData.GetData<OnBoardingProgressStepData>().current >=
                   step.StepData.GetData<OnBoardingProgressStepData>().total;
        }

        protected async Task ShowGroupStepsCompletedFlow(bool withLusyPraise = false)
        {
            // Logged with the step's header text before any animation plays.
            Analytics.LogEvent(ES.OnboardingProgressTaskCompletedEvent(
                Step.StepData.GetData<OnBoardingProgressStepData>().headerText));

            _isGroupStepCompletedFlowInProcess = true;

            await ShowGroupStepsCompletedAnimation(withLusyPraise);
            // When the controller died during the animations, neither the completion event nor the
            // flag reset happens.
            if (!IsControllerAlive)
            {
                return;
            }

            SendStepCompletedEvent(Step);
            _isGroupStepCompletedFlowInProcess = false;
        }

        protected async Task ShowGroupStepsCompletedAnimation(bool withLusyPraise)
        {
            if (withLusyPraise)
            {
                await TutorialView.ShowGroupStepsCompletedAnimationWithPraise();
            }
            else
            {
                await TutorialView.ShowGroupStepsCompletedAnimation();
            }

            // The coins animation is skipped if the controller died during the first animation.
            if (!IsControllerAlive)
            {
                return;
            }

            await RewardCoinsView.ShowCoinsAnimation();
        }

        #endregion

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
        }
    }
}
