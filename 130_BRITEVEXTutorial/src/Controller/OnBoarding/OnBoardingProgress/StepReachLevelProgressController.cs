/*
 * Tracks a reach-level step by writing the player's level into the step data's current value and
 * comparing it with total. If the level is already reached when the step starts, the step is
 * activated and completed at once. Otherwise each level-up start copies the new level into
 * current. When a level-up hits the target, the started subscription is dropped and the action is
 * reported. When that level-up finishes, the progress view is updated, a hint is shown at level 3,
 * and the group-completed flow runs.
 */
using System;
using System.Threading.Tasks;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using SF.Common.View;
using BRITEVEX.Analytics;
using BRITEVEX.Analytics.EventStreaming.Events;
using BRITEVEX.Contracts.UserInfo;
using BRITEVEX.Tutorial.Api.Dto.StepData;
using BRITEVEX.Tutorial.Api.Model;
using BRITEVEX.Tutorial.View.OnBoarding;
using SF.Common.UI;

namespace BRITEVEX.Tutorial.Controller.OnBoarding.OnBoardingProgress
{
    public class StepReachLevelProgressController : StepProgressBaseController
    {
        private readonly IUserInfoProvider _userInfoProvider;

        private IDisposable _levelUpStartedSubscription;
        private IDisposable _levelUpCompletedSubscription;

        public StepReachLevelProgressController(StepProgressParameters parameters, 
            UIFactory uiFactory, IOverlayFactory overlayFactory,
            IUserInfoProvider userInfoProvider, global::EventBus.IEventBusSubscriber eventBusSubscriber,
            SlotomaniaAnalytics analytics)
            : base(parameters, uiFactory, overlayFactory, eventBusSubscriber, analytics)
        {
            _userInfoProvider = userInfoProvider;
        }

        public override void HandleStepProgress()
        {
            // Writes into the shared step data, so the progress view and IsGroupLastStep see the
            // live level. For example, level 5 against a total of 10 is not yet last.
            Step.StepData.GetData<OnBoardingProgressStepData>().current = _userInfoProvider.UserLevel;

            if (IsGroupLastStep(Step))
            {
                // The target is already met, so the step completes without waiting for a level-up.
                SendStepActivatedAndCompletedEvent(Step);
                return;
            }

            _levelUpStartedSubscription = EventBusSubscriber.Subscribe<int>(
                "BRITEVEX.Machines:LevelUp", 
                "LevelUpStarted",
                LevelUpStarted);
        }

        #region Level Up

        private void LevelUpStarted(int currentLevel)
        {
            // Each level-up start opens a finished subscription into this field. The started
            // subscription stays open until the target is reached, so intermediate level-ups still
            // refresh the progress view when they finish.
            _levelUpCompletedSubscription = EventBusSubscriber.Subscribe<int>(
                "BRITEVEX.Machines:LevelUp",
                "LevelUpFinished",
                OnLevelUpCompleted);

            // Uses the level carried by the started event, not the user info provider.
            Step.StepData.GetData<OnBoardingProgressStepData>().current = currentLevel;

            if (IsGroupLastStep(Step))
            {
                _levelUpStartedSubscription.DisposeIfNotNull();

                SendStepActionActivatedEvent(Step);
            }
        }

        private async void OnLevelUpCompleted(int level)
        {
            _levelUpCompletedSubscription.DisposeIfNotNull();
            _levelUpCompletedSubscription = null;

            TutorialView.UpdateStepProgress(Step);
            if (!IsControllerAlive)
            {
                return;
            }

            // A level-up that falls short of the target only refreshes the view, and the step
            // keeps waiting.
            if (IsGroupLastStep(Step))
            {
                await ShowMachineUnlockedHint(level);
                if (!IsControllerAlive)
                {
                    return;
                }

                await ShowGroupStepsCompletedFlow(false);
            }
        }

        #endregion

        #region Show Lucy hint

        private async Task ShowMachineUnlockedHint(long level)
        {
            // Only level 3 shows the hint; any other level completes immediately.
            if (3 == level)
            {
                await TutorialView.ShowLucyMachineUnlocked();
            }
        }

        #endregion

        protected override void OnDispose()
        {
            _levelUpStartedSubscription.DisposeIfNotNull();
            _levelUpCompletedSubscription.DisposeIfNotNull();
        }
    }
}
