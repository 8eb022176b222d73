/*
 * Runs an onboarding tutorial popup one step at a time. The caller first sets the scenario and
 * whether push notifications are supported, then calls ActivateStep with a step model, and the
 * view picks a step routine from that model's Position. Taps on the touch zone and the yes/no
 * buttons, and named events coming from the _steps node, are turned into public events, and every
 * step-carrying event reports the _currentStep field, which is whatever step was activated last.
 * Remove detaches the filters and button handlers and closes the popup, and the many one-line
 * methods at the end post fixed event names to the state machines of individual nodes.
 */
using System;
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Events.Filters;
using Monosyne.Ext;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common;
using SF.Common.UI;
using BRITEVEX.Analytics;
using BRITEVEX.Analytics.EventStreaming.Events;
using BRITEVEX.CommonViews.Contracts;
using BRITEVEX.Tutorial.Api.Model;

namespace BRITEVEX.Tutorial.View.OnBoarding
{
    public partial class OnBoardingTutorialView : PopupV3<Unit>, ITutorialStepActivator
    {
        /// <summary>
        /// Read-only access to _coinsContainer, so other code can reach that node without being
        /// able to replace it.
        /// </summary>
        public ContainerNode CoinsContainer => _coinsContainer;

        /// <summary>
        /// Every event starts with an empty lambda, so Invoke can be called directly with no null
        /// check, and the no-op stays in place even after every real subscriber has unsubscribed.
        /// </summary>
        public event Action<TutorialStepModel> StepCompleted = c => { };
        public event Action<TutorialStepModel> StepActionActivated = c => { };
        public event Action<TutorialStepModel> StepActivatedAndCompleted = c => { };
        /// <summary>
        /// The second argument is the push answer: Yes or No from the buttons, or Close when push
        /// notifications are not supported and the step skips straight to its out transition.
        /// </summary>
        public event Action<TutorialStepModel, YesNoPopupResult> PushNotificationClicked = (c, e) => { };
        public event Action WelcomeBonusShown = () => { };
        public event Action CollectWelcomeBonusClicked = () => { };

        /// <summary>
        /// The analytics service is kept for OnShow, and the two event filters are built and
        /// attached here so that step events are caught from the start.
        /// </summary>
        public OnBoardingTutorialView(ContainerNode rootNode, IHierarchicContentManager contentManager, ISlotomaniaAnalytics analytics) : base(rootNode, contentManager)
        {
            _analytics = analytics;
            // Each filter calls its lambda when _steps emits the named event. The lambda reads
            // _currentStep when the event fires, not when the filter is built, so it reports the
            // step active at that moment, or the field's default if no step has been activated
            // yet.
            _stepActionActivatedFilter = new EventFilterByEventName("step_action", () => StepActionActivated.Invoke(_currentStep));
            _stepCompletedFilter = new EventFilterByEventName("step_completed", () => StepCompleted.Invoke(_currentStep));

            // The filter instances are kept in fields because Remove must pass these same objects
            // back to EventFilters.Remove to detach them.
            _steps.EventFilters.Add(_stepActionActivatedFilter);
            _steps.EventFilters.Add(_stepCompletedFilter);
            // _shadowHaxe starts hidden, so events posted through the ShadowHaxe methods drive a
            // node that is not visible until something unhides it.
            _shadowHaxe.Hidden = true;
        }

        public override void OnShow()
        {
            // The event is built with the "ftue" funnel and logged each time the popup is shown,
            // before the base OnShow runs.
            _analytics.LogEventForce(_analytics.CreateEventBuilder(ES.Event("ONBOARDING_VIEW_SHOWN")).ApplyFunnel("ftue").Build());
            base.OnShow();
        }

        /// <summary>
        /// Call this before ActivateStep, because Position 2 reads this value to choose between its
        /// two routines.
        /// </summary>
        public void SetTutorialScenario(OnBoardingTutorialScenario tutorialScenario)
        {
            _tutorialScenario = tutorialScenario;
        }

        /// <summary>
        /// Call this before ActivateStep reaches Position 3. If it is never called, the flag stays
        /// false, and step 3 takes the unsupported path and answers Close.
        /// </summary>
        public void WithPushNotificationsSupport(bool isSupported)
        {
            _isPushNotificationsSupported = isSupported;
        }

        /// <summary>
        /// The step is stored before the switch, so events raised by the chosen routine, or later
        /// by the filters and handlers, carry this model.
        /// </summary>
        public void ActivateStep(TutorialStepModel step)
        {
            _currentStep = step;

            // In the Short scenario, Position 2 runs EnterTheMachine, exactly as Position 4 does.
            // In any other scenario, Position 2 runs CollectSpecialBonus. For example, a Short run
            // goes 1 welcome bonus, 2 machine, 3 push.
            switch (_currentStep.Position)
            {
                case 1:
                    CollectWelcomeBonus();
                    break;
                case 2:
                    if (_tutorialScenario == OnBoardingTutorialScenario.Short)
                        EnterTheMachine();
                    else
                        CollectSpecialBonus();
                    break;
                case 3:
                    AddPushNotifications();
                    break;
                case 4:
                    EnterTheMachine();
                    break;
                // Any other Position, such as 0, 5 or a negative value, raises StepCompleted at
                // once, inside this call, with no animation.
                default:
                    StepCompleted.Invoke(_currentStep);
                    break;
            }
        }

        /// <summary>
        /// WelcomeBonusShown is raised before the click handler is attached and before Steps_Step1
        /// plays, so subscribers hear about the bonus before the step starts.
        /// </summary>
        private void CollectWelcomeBonus()
        {
            WelcomeBonusShown.Invoke();
            // The handler detaches itself on the first tap, so one activation of this step
            // produces at most one CollectWelcomeBonusClicked.
            _touchZone.Clicked += OnWelcomeBonusCollectClick;
            Steps_Step1();
        }

        private void CollectSpecialBonus()
        {
            Steps_Step2();
        }

        /// <summary>
        /// The yes/no listeners are attached only on the supported path. The other path never waits
        /// for input and answers on its own.
        /// </summary>
        private void AddPushNotifications()
        {
            if (_isPushNotificationsSupported)
            {
                Steps_Step3();
                AddPushNotificationsListeners();
            }
            else
            {
                ShowStep3Out();
            }
        }

        private void EnterTheMachine()
        {
            Steps_Step4();
        }

        /// <summary>
        /// Unsubscribing before raising the event means extra taps during or after the handling do
        /// not raise the event again.
        /// </summary>
        private void OnWelcomeBonusCollectClick()
        {
            _touchZone.Clicked -= OnWelcomeBonusCollectClick;
            CollectWelcomeBonusClicked.Invoke();
        }

        /// <summary>
        /// The amount text is set before Steps_Step1Out runs, so the out transition already shows
        /// the new value. The number is formatted with ToCommaSeparatedString.
        /// </summary>
        public void ShowWelcomeBonusCollectAnimation(double amount)
        {
            _txtAmount.TextLineRenderer.Text = amount.ToCommaSeparatedString();
            Steps_Step1Out();
        }

        /// <summary>
        /// This ends the current step through StepActivatedAndCompleted without playing the collect
        /// transition. The touch zone handler attached in CollectWelcomeBonus stays attached.
        /// </summary>
        public void FinishStepWithoutWelcomeBonusCollect()
        {
            StepActivatedAndCompleted.Invoke(_currentStep);
        }

        /// <summary>
        /// Because this is async void, ActivateStep returns before the answer is raised.
        /// PushNotificationClicked with Close fires only after "step3Out" has been posted to _steps
        /// and the await has completed.
        /// </summary>
        private async void ShowStep3Out()
        {
            await _steps.PostStateMachineEventAsync("step3Out");
            PushNotificationClicked.Invoke(_currentStep, YesNoPopupResult.Close);
        }

        /// <summary>
        /// Both buttons are wired together, and each handler removes both, so whichever button is
        /// pressed first settles the answer.
        /// </summary>
        private void AddPushNotificationsListeners()
        {
            _yesBtn.Clicked += OnPushNotificationsYesBtnClick;
            _noBtn.Clicked += OnPushNotificationsNoBtnClick;
        }

        private void RemovePushNotificationsListeners()
        {
            _yesBtn.Clicked -= OnPushNotificationsYesBtnClick;
            _noBtn.Clicked -= OnPushNotificationsNoBtnClick;
        }

        /// <summary>
        /// Both listeners are removed before the await, so a second tap on either button while
        /// "step3Next" is still running cannot raise a second answer. Yes is reported only after
        /// the await finishes.
        /// </summary>
        private async void OnPushNotificationsYesBtnClick()
        {
            RemovePushNotificationsListeners();
            await _steps.PostStateMachineEventAsync("step3Next");
            PushNotificationClicked.Invoke(_currentStep, YesNoPopupResult.Yes);
        }

        /// <summary>
        /// This mirrors the Yes handler: detach both buttons, wait for "step3Next" on _steps, then
        /// report No for the current step.
        /// </summary>
        private async void OnPushNotificationsNoBtnClick()
        {
            RemovePushNotificationsListeners();
            await _steps.PostStateMachineEventAsync("step3Next");
            PushNotificationClicked.Invoke(_currentStep, YesNoPopupResult.No);
        }

        /// <summary>
        /// Taking out both filters stops later "step_action" and "step_completed" events from
        /// _steps from raising events on a view that is closing.
        /// </summary>
        public void Remove()
        {
            _steps.EventFilters.Remove(_stepActionActivatedFilter);
            _steps.EventFilters.Remove(_stepCompletedFilter);

            // These repeat RemovePushNotificationsListeners, so the buttons are detached even when
            // the popup closes before any push answer was given.
            _yesBtn.Clicked -= OnPushNotificationsYesBtnClick;
            _noBtn.Clicked -= OnPushNotificationsNoBtnClick;

            // The popup is closed with Unit.Nothing as its result, because the view reports its
            // outcome through events rather than a result value.
            DoClose(Unit.Nothing);
        }

        /// <summary>
        /// This empty override replaces the base back-button handling, so back presses have no
        /// effect in this view.
        /// </summary>
        protected override void OnBackButton()
        {
        }

        /// <summary>
        /// Each of these one-line methods posts a fixed string to one node's state machine. The
        /// strings must match that machine's event names exactly as written, including case and
        /// spelling.
        /// </summary>
        public void ShadowMob_Defualt() => _shadowMob.PostStateMachineEvent("defualt");

        public void ShadowMob_BonusCoinsShadow() => _shadowMob.PostStateMachineEvent("bonus_coins_shadow");

        public void ShadowMob_NotifShadow() => _shadowMob.PostStateMachineEvent("notif_shadow");

        public void ShadowMob_GameShadow() => _shadowMob.PostStateMachineEvent("game_shadow");

        /// <summary>
        /// The coins-button nodes get only an "up" event here, posted separately from their shadow
        /// nodes.
        /// </summary>
        public void ShadowMobcoinsBtn_Up() => _shadowMobcoinsBtn.PostStateMachineEvent("up");

        /// <summary>
        /// These are the same four events as the ShadowMob methods, posted to the _shadowHaxe node,
        /// which the constructor hides.
        /// </summary>
        public void ShadowHaxe_Defualt() => _shadowHaxe.PostStateMachineEvent("defualt");

        public void ShadowHaxe_BonusCoinsShadow() => _shadowHaxe.PostStateMachineEvent("bonus_coins_shadow");

        public void ShadowHaxe_NotifShadow() => _shadowHaxe.PostStateMachineEvent("notif_shadow");

        public void ShadowHaxe_GameShadow() => _shadowHaxe.PostStateMachineEvent("game_shadow");

        public void ShadowHaxecoinsBtn_Up() => _shadowHaxecoinsBtn.PostStateMachineEvent("up");

        /// <summary>
        /// Each Lucy method posts one event name to _lucy. The method name drops the underscores
        /// from that name, so Lucy_Lusy12Anim posts "Lusy_1_2_anim" and Lucy_Lusy10New posts
        /// "Lusy_10_new".
        /// </summary>
        public void Lucy_Default() => _lucy.PostStateMachineEvent("default");

        public void Lucy_Lusy10New() => _lucy.PostStateMachineEvent("Lusy_10_new");

        public void Lucy_Lusy12Anim() => _lucy.PostStateMachineEvent("Lusy_1_2_anim");

        public void Lucy_Lusy2Anim() => _lucy.PostStateMachineEvent("Lusy_2_anim");

        public void Lucy_Lusy2Idle() => _lucy.PostStateMachineEvent("Lusy_2_idle");

        public void Lucy_Lusy2Out() => _lucy.PostStateMachineEvent("Lusy_2_out");

        public void Lucy_Lusy3Anim() => _lucy.PostStateMachineEvent("Lusy_3_anim");

        public void Lucy_Lusy3Idle() => _lucy.PostStateMachineEvent("Lusy_3_idle");

        public void Lucy_Lusy4Anim() => _lucy.PostStateMachineEvent("Lusy_4_anim");

        public void Lucy_Lusy4Idle() => _lucy.PostStateMachineEvent("Lusy_4_idle");

        public void Lucy_Lusy4Out() => _lucy.PostStateMachineEvent("Lusy_4_out");

        public void Lucy_Lusy5Anim() => _lucy.PostStateMachineEvent("Lusy_5_anim");

        public void Lucy_Lusy5Idle() => _lucy.PostStateMachineEvent("Lusy_5_idle");

        public void Lucy_Lusy5Out() => _lucy.PostStateMachineEvent("Lusy_5_out");

        public void Lucy_Lusy6() => _lucy.PostStateMachineEvent("Lusy_6");

        public void Lucy_Lusy6Idle() => _lucy.PostStateMachineEvent("Lusy_6_idle");

        public void Lucy_Lusy6InWin() => _lucy.PostStateMachineEvent("Lusy_6_in_win");

        public void Lucy_Lusy6Out() => _lucy.PostStateMachineEvent("Lusy_6_out");

        public void Lucy_Lusy7() => _lucy.PostStateMachineEvent("Lusy_7");

        public void Lucy_Lusy7New() => _lucy.PostStateMachineEvent("Lusy_7_new");

        public void Lucy_Lusy7New2() => _lucy.PostStateMachineEvent("Lusy_7_new2");

        public void Lucy_Lusy8() => _lucy.PostStateMachineEvent("Lusy_8");

        public void Lucy_Lusy9() => _lucy.PostStateMachineEvent("Lusy_9");

        /// <summary>
        /// The FTUE_UI group keeps its mixed casing in the posted strings, for example
        /// "Lusy_FTUE_UI_hands_up" for Lucy_LusyFTUEUIHandsUp.
        /// </summary>
        public void Lucy_LusyFTUEUICheering() => _lucy.PostStateMachineEvent("Lusy_FTUE_UI_cheering");

        public void Lucy_LusyFTUEUIClap() => _lucy.PostStateMachineEvent("Lusy_FTUE_UI_clap");

        public void Lucy_LusyFTUEUIHandsUp() => _lucy.PostStateMachineEvent("Lusy_FTUE_UI_hands_up");

        public void Lucy_LusyFTUEUIIdle() => _lucy.PostStateMachineEvent("Lusy_FTUE_UI_idle");

        public void Lucy_LusyFTUEUIIdle10anim() => _lucy.PostStateMachineEvent("Lusy_FTUE_UI_idle_10anim");

        public void Lucy_LusyFTUEUILipsing() => _lucy.PostStateMachineEvent("Lusy_FTUE_UI_lipsing");

        /// <summary>
        /// From here on, each Repeat method posts its base name with "_repeat" added, so
        /// Lucy_Lusy2IdleRepeat posts "Lusy_2_idle_repeat". Each name is a separate event, not a
        /// flag on the base one.
        /// </summary>
        public void Lucy_Lusy10Anim() => _lucy.PostStateMachineEvent("Lusy_10_anim");

        public void Lucy_Lusy10AnimRepeat() => _lucy.PostStateMachineEvent("Lusy_10_anim_repeat");

        public void Lucy_Lusy10NewRepeat() => _lucy.PostStateMachineEvent("Lusy_10_new_repeat");

        public void Lucy_Lusy12AnimRepeat() => _lucy.PostStateMachineEvent("Lusy_1_2_anim_repeat");

        public void Lucy_Lusy2AnimRepeat() => _lucy.PostStateMachineEvent("Lusy_2_anim_repeat");

        public void Lucy_Lusy2IdleRepeat() => _lucy.PostStateMachineEvent("Lusy_2_idle_repeat");

        public void Lucy_Lusy2OutRepeat() => _lucy.PostStateMachineEvent("Lusy_2_out_repeat");

        public void Lucy_Lusy3AnimRepeat() => _lucy.PostStateMachineEvent("Lusy_3_anim_repeat");

        public void Lucy_Lusy3IdleRepeat() => _lucy.PostStateMachineEvent("Lusy_3_idle_repeat");

        public void Lucy_Lusy4AnimRepeat() => _lucy.PostStateMachineEvent("Lusy_4_anim_repeat");

        public void Lucy_Lusy4IdleRepeat() => _lucy.PostStateMachineEvent("Lusy_4_idle_repeat");

        public void Lucy_Lusy4OutRepeat() => _lucy.PostStateMachineEvent("Lusy_4_out_repeat");

        public void Lucy_Lusy5AnimRepeat() => _lucy.PostStateMachineEvent("Lusy_5_anim_repeat");

        public void Lucy_Lusy5IdleRepeat() => _lucy.PostStateMachineEvent("Lusy_5_idle_repeat");

        public void Lucy_Lusy5OutRepeat() => _lucy.PostStateMachineEvent("Lusy_5_out_repeat");

        public void Lucy_Lusy6Repeat() => _lucy.PostStateMachineEvent("Lusy_6_repeat");

        public void Lucy_Lusy6IdleRepeat() => _lucy.PostStateMachineEvent("Lusy_6_idle_repeat");

        public void Lucy_Lusy6InWinRepeat() => _lucy.PostStateMachineEvent("Lusy_6_in_win_repeat");

        public void Lucy_Lusy6OutRepeat() => _lucy.PostStateMachineEvent("Lusy_6_out_repeat");

        public void Lucy_Lusy7Repeat() => _lucy.PostStateMachineEvent("Lusy_7_repeat");

        public void Lucy_Lusy7NewRepeat() => _lucy.PostStateMachineEvent("Lusy_7_new_repeat");

        public void Lucy_Lusy7New2Repeat() => _lucy.PostStateMachineEvent("Lusy_7_new2_repeat");

        public void Lucy_Lusy8Repeat() => _lucy.PostStateMachineEvent("Lusy_8_repeat");

        public void Lucy_Lusy9Repeat() => _lucy.PostStateMachineEvent("Lusy_9_repeat");

        public void Lucy_LusyFTUEUICheeringRepeat() => _lucy.PostStateMachineEvent("Lusy_FTUE_UI_cheering_repeat");

        public void Lucy_LusyFTUEUIClapRepeat() => _lucy.PostStateMachineEvent("Lusy_FTUE_UI_clap_repeat");

        public void Lucy_LusyFTUEUIHandsUpRepeat() => _lucy.PostStateMachineEvent("Lusy_FTUE_UI_hands_up_repeat");

        public void Lucy_LusyFTUEUIIdleRepeat() => _lucy.PostStateMachineEvent("Lusy_FTUE_UI_idle_repeat");

        public void Lucy_LusyFTUEUIIdle10animRepeat() => _lucy.PostStateMachineEvent("Lusy_FTUE_UI_idle_10anim_repeat");

        public void Lucy_LusyFTUEUILipsingRepeat() => _lucy.PostStateMachineEvent("Lusy_FTUE_UI_lipsing_repeat");

        /// <summary>
        /// The _lucy_step4 methods post the same set of strings as the _lucy methods, but to the
        /// _lucy_step4 node, so the two nodes can be driven independently.
        /// </summary>
        public void Lucy_step4_Default() => _lucy_step4.PostStateMachineEvent("default");

        public void Lucy_step4_Lusy10New() => _lucy_step4.PostStateMachineEvent("Lusy_10_new");

        public void Lucy_step4_Lusy12Anim() => _lucy_step4.PostStateMachineEvent("Lusy_1_2_anim");

        public void Lucy_step4_Lusy2Anim() => _lucy_step4.PostStateMachineEvent("Lusy_2_anim");

        public void Lucy_step4_Lusy2Idle() => _lucy_step4.PostStateMachineEvent("Lusy_2_idle");

        public void Lucy_step4_Lusy2Out() => _lucy_step4.PostStateMachineEvent("Lusy_2_out");

        public void Lucy_step4_Lusy3Anim() => _lucy_step4.PostStateMachineEvent("Lusy_3_anim");

        public void Lucy_step4_Lusy3Idle() => _lucy_step4.PostStateMachineEvent("Lusy_3_idle");

        public void Lucy_step4_Lusy4Anim() => _lucy_step4.PostStateMachineEvent("Lusy_4_anim");

        public void Lucy_step4_Lusy4Idle() => _lucy_step4.PostStateMachineEvent("Lusy_4_idle");

        public void Lucy_step4_Lusy4Out() => _lucy_step4.PostStateMachineEvent("Lusy_4_out");

        public void Lucy_step4_Lusy5Anim() => _lucy_step4.PostStateMachineEvent("Lusy_5_anim");

        public void Lucy_step4_Lusy5Idle() => _lucy_step4.PostStateMachineEvent("Lusy_5_idle");

        public void Lucy_step4_Lusy5Out() => _lucy_step4.PostStateMachineEvent("Lusy_5_out");

        public void Lucy_step4_Lusy6() => _lucy_step4.PostStateMachineEvent("Lusy_6");

        public void Lucy_step4_Lusy6Idle() => _lucy_step4.PostStateMachineEvent("Lusy_6_idle");

        public void Lucy_step4_Lusy6InWin() => _lucy_step4.PostStateMachineEvent("Lusy_6_in_win");

        public void Lucy_step4_Lusy6Out() => _lucy_step4.PostStateMachineEvent("Lusy_6_out");

        public void Lucy_step4_Lusy7() => _lucy_step4.PostStateMachineEvent("Lusy_7");

        public void Lucy_step4_Lusy7New() => _lucy_step4.PostStateMachineEvent("Lusy_7_new");

        public void Lucy_step4_Lusy7New2() => _lucy_step4.PostStateMachineEvent("Lusy_7_new2");

        public void Lucy_step4_Lusy8() => _lucy_step4.PostStateMachineEvent("Lusy_8");

        public void Lucy_step4_Lusy9() => _lucy_step4.PostStateMachineEvent("Lusy_9");

        public void Lucy_step4_LusyFTUEUICheering() => _lucy_step4.PostStateMachineEvent("Lusy_FTUE_UI_cheering");

        public void Lucy_step4_LusyFTUEUIClap() => _lucy_step4.PostStateMachineEvent("Lusy_FTUE_UI_clap");

        public void Lucy_step4_LusyFTUEUIHandsUp() => _lucy_step4.PostStateMachineEvent("Lusy_FTUE_UI_hands_up");

        public void Lucy_step4_LusyFTUEUIIdle() => _lucy_step4.PostStateMachineEvent("Lusy_FTUE_UI_idle");

        public void Lucy_step4_LusyFTUEUIIdle10anim() => _lucy_step4.PostStateMachineEvent("Lusy_FTUE_UI_idle_10anim");

        public void Lucy_step4_LusyFTUEUILipsing() => _lucy_step4.PostStateMachineEvent("Lusy_FTUE_UI_lipsing");

        /// <summary>
        /// As with _lucy, Lusy_10_anim and its repeat variants follow the FTUE_UI group, and every
        /// Repeat name adds "_repeat" to its base string.
        /// </summary>
        public void Lucy_step4_Lusy10Anim() => _lucy_step4.PostStateMachineEvent("Lusy_10_anim");

        public void Lucy_step4_Lusy10AnimRepeat() => _lucy_step4.PostStateMachineEvent("Lusy_10_anim_repeat");

        public void Lucy_step4_Lusy10NewRepeat() => _lucy_step4.PostStateMachineEvent("Lusy_10_new_repeat");

        public void Lucy_step4_Lusy12AnimRepeat() => _lucy_step4.PostStateMachineEvent("Lusy_1_2_anim_repeat");

        public void Lucy_step4_Lusy2AnimRepeat() => _lucy_step4.PostStateMachineEvent("Lusy_2_anim_repeat");

        public void Lucy_step4_Lusy2IdleRepeat() => _lucy_step4.PostStateMachineEvent("Lusy_2_idle_repeat");

        public void Lucy_step4_Lusy2OutRepeat() => _lucy_step4.PostStateMachineEvent("Lusy_2_out_repeat");

        public void Lucy_step4_Lusy3AnimRepeat() => _lucy_step4.PostStateMachineEvent("Lusy_3_anim_repeat");

        public void Lucy_step4_Lusy3IdleRepeat() => _lucy_step4.PostStateMachineEvent("Lusy_3_idle_repeat");

        public void Lucy_step4_Lusy4AnimRepeat() => _lucy_step4.PostStateMachineEvent("Lusy_4_anim_repeat");

        public void Lucy_step4_Lusy4IdleRepeat() => _lucy_step4.PostStateMachineEvent("Lusy_4_idle_repeat");

        public void Lucy_step4_Lusy4OutRepeat() => _lucy_step4.PostStateMachineEvent("Lusy_4_out_repeat");

        public void Lucy_step4_Lusy5AnimRepeat() => _lucy_step4.PostStateMachineEvent("Lusy_5_anim_repeat");

        public void Lucy_step4_Lusy5IdleRepeat() => _lucy_step4.PostStateMachineEvent("Lusy_5_idle_repeat");

        public void Lucy_step4_Lusy5OutRepeat() => _lucy_step4.PostStateMachineEvent("Lusy_5_out_repeat");

        public void Lucy_step4_Lusy6Repeat() => _lucy_step4.PostStateMachineEvent("Lusy_6_repeat");

        public void Lucy_step4_Lusy6IdleRepeat() => _lucy_step4.PostStateMachineEvent("Lusy_6_idle_repeat");

        public void Lucy_step4_Lusy6InWinRepeat() => _lucy_step4.PostStateMachineEvent("Lusy_6_in_win_repeat");

        public void Lucy_step4_Lusy6OutRepeat() => _lucy_step4.PostStateMachineEvent("Lusy_6_out_repeat");

        public void Lucy_step4_Lusy7Repeat() => _lucy_step4.PostStateMachineEvent("Lusy_7_repeat");

        public void Lucy_step4_Lusy7NewRepeat() => _lucy_step4.PostStateMachineEvent("Lusy_7_new_repeat");

        public void Lucy_step4_Lusy7New2Repeat() => _lucy_step4.PostStateMachineEvent("Lusy_7_new2_repeat");

        public void Lucy_step4_Lusy8Repeat() => _lucy_step4.PostStateMachineEvent("Lusy_8_repeat");

        public void Lucy_step4_Lusy9Repeat() => _lucy_step4.PostStateMachineEvent("Lusy_9_repeat");

        public void Lucy_step4_LusyFTUEUICheeringRepeat() => _lucy_step4.PostStateMachineEvent("Lusy_FTUE_UI_cheering_repeat");

        public void Lucy_step4_LusyFTUEUIClapRepeat() => _lucy_step4.PostStateMachineEvent("Lusy_FTUE_UI_clap_repeat");

        public void Lucy_step4_LusyFTUEUIHandsUpRepeat() => _lucy_step4.PostStateMachineEvent("Lusy_FTUE_UI_hands_up_repeat");

        public void Lucy_step4_LusyFTUEUIIdleRepeat() => _lucy_step4.PostStateMachineEvent("Lusy_FTUE_UI_idle_repeat");

        public void Lucy_step4_LusyFTUEUIIdle10animRepeat() => _lucy_step4.PostStateMachineEvent("Lusy_FTUE_UI_idle_10anim_repeat");

        public void Lucy_step4_LusyFTUEUILipsingRepeat() => _lucy_step4.PostStateMachineEvent("Lusy_FTUE_UI_lipsing_repeat");

        /// <summary>
        /// This posts to _steps, the same state machine whose "step_action" and "step_completed"
        /// events the constructor filters, and which ShowStep3Out and the yes/no handlers also
        /// drive.
        /// </summary>
        public void Steps_Defualt() => _steps.PostStateMachineEvent("defualt");
    }
}
