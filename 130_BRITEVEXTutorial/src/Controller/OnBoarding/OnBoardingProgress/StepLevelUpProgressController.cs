/*
 * Tracks a level-up onboarding step through two events on the LevelUp bus channel. LevelUpStarted
 * reports the step's action as activated. LevelUpFinished updates the progress view and then
 * either completes the step or, on the group's last step, runs the group-completed flow. The
 * subscriptions are chained: the started one is dropped when it fires and the finished one is
 * opened then, so a single level-up drives the step. A hint is shown first at step position 9.
 */
using System;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using SF.Common.View;
using BRITEVEX.Analytics;
using BRITEVEX.Tutorial.Api.Model;
using SF.Common.UI;

namespace BRITEVEX.Tutorial.Controller.OnBoarding.OnBoardingProgress
{
    public class StepLevelUpProgressController : StepProgressBaseController
    {
        private IDisposable _levelUpStartedSubscription;
        private IDisposable _levelUpCompletedSubscription;

        public StepLevelUpProgressController(StepProgressParameters parameters,
            UIFactory uiFactory, IOverlayFactory overlayFactory, global::EventBus.IEventBusSubscriber eventBusSubscriber,
            SlotomaniaAnalytics analytics)
            : base(parameters, uiFactory, overlayFactory, eventBusSubscriber, analytics)
        {
        }


        public override void HandleStepProgress()
        {
            // Nothing else happens until a level-up starts.
            ShowLevelUpFasterHint(Step.Position);

            _levelUpStartedSubscription = EventBusSubscriber.Subscribe<int>(
                "BRITEVEX.Machines:LevelUp", 
                "LevelUpStarted",
                LevelUpStarted);
        }

        #region Show Lucy hint

        private void ShowLevelUpFasterHint(int stepPosition)
        {
            // Only position 9 shows the hint; other positions show nothing.
            if (9 == stepPosition)
            {
                TutorialView.ShowLucyLevelUpFaster();
            }
        }

        #endregion

        #region Level Up

        private void LevelUpStarted(int currentLevel)
        {
            // Unsubscribed on first fire, so later level-ups cannot re-trigger this step.
            _levelUpStartedSubscription.DisposeIfNotNull();

            _levelUpCompletedSubscription = EventBusSubscriber.Subscribe<int>(
                "BRITEVEX.Machines:LevelUp",
                "LevelUpFinished",
                OnLevelUpCompleted);

            SendStepActionActivatedEvent(Step);
        }

        private async void OnLevelUpCompleted(int level)
        {
            _levelUpCompletedSubscription.DisposeIfNotNull();
            _levelUpCompletedSubscription = null;

            // The progress view is updated before the alive check, so the display reflects the
            // finished level-up even if the controller died.
            TutorialView.UpdateStepProgress(Step);
            if (!IsControllerAlive)
            {
                return;
            }

            // On a group's last step, StepCompleted is raised by ShowGroupStepsCompletedFlow after
            // its animations rather than here.
            if (IsGroupLastStep(Step))
            {
                await ShowGroupStepsCompletedFlow(false);
            }
            else
            {
                SendStepCompletedEvent(Step);
            }
        }

        #endregion

        protected override void OnDispose()
        {
            // Either subscription may never have been opened or may already be gone;
            // DisposeIfNotNull covers both.
            _levelUpStartedSubscription.DisposeIfNotNull();
            _levelUpCompletedSubscription.DisposeIfNotNull();
        }
    }
}
