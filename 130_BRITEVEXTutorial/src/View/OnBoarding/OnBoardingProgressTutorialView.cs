/*
 * Drives an onboarding tutorial panel scene. It binds named scene nodes to fields, shows a header,
 * counter and total for the active step's group, animates a progress bar, and posts named
 * state-machine events to the character, step, group-dot and coin-animation nodes. Initialize must
 * run before ActivateStep or UpdateStepProgress, because it creates the _progressAnimator that
 * every bar update goes through. _progressAnimator and _isFirstProgressUpdate are shared across
 * calls, so the first bar update jumps straight to its value and later ones animate. Both Remove
 * and Dispose(true) dispose the animator.
 */
namespace BRITEVEX.Tutorial.View.OnBoarding
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using ContentSystem.Scenes;
    using Monosyne.Content;
    using Core;
    using Monosyne.Events;
    using Monosyne.Ext;
    using Monosyne.Ext.Utils;
    using Monosyne.Scene.V3;
    using Monosyne.Scene.V3.Widgets;
    using SF.Common.UI;
    using Tutorial.Api.Dto.StepData;
    using Tutorial.Api.Model;
    using UI;

    /// <summary>
    /// The attribute ties this class to a scene object resource and its construction settings.
    /// Every id passed to FindById and FindAllById in InitializeComponents is looked up in the node
    /// tree of that scene.
    /// </summary>
    [SceneResource("Onboarding/Tutorial/sceneOnboardingTutorialPanel@.object", ScreenConstructor.Act, SceneVersion.V3)]
    public class OnBoardingProgressTutorialView : UIControlV3, ITutorialStepActivator
    {
        /// <summary>
        /// This is the duration passed to ProgressAnimator.Animate for every bar update after the
        /// first one, in whatever unit Animate takes. The first update uses 0 instead, so the bar
        /// starts at its value without animating.
        /// </summary>
        private const int UpdateAnimationTime = 1000;
        /// <summary>
        /// Caps the number used to build the "group" + n event in InitStepGroupIndicators. For
        /// example, a groupCount of 5 sends "group3", matching the three dot nodes dot1 to dot3.
        /// </summary>
        private const int MaxStepGroupCount = 3;

        /// <summary>
        /// These three ids are matched against OnBoardingProgressStepData.groupId to pick the
        /// header template. InitStepGroupIndicator switches on the literals 1, 2 and 3, which equal
        /// these values, so renumbering a constant also changes which dot lights.
        /// </summary>
        private const int SpinTimesGroupId = 1;
        private const int ReachLevelGroupId = 2;
        private const int LevelUpGroupId = 3;

        /// <summary>
        /// Step data types listed here show one less than their current value when a step is
        /// activated, and their bar starts from that reduced value. Any other type shows current as
        /// is, with the bar set to 0. The match is an exact, case-sensitive string comparison. For
        /// example, "spin" with current 3 shows 2, while an unlisted type with current 3 shows 3.
        /// </summary>
        private static readonly HashSet<string> StepTypesWithSetOfSteps = new HashSet<string>() { "spin", "levelup" };

        /// <summary>
        /// Created in InitBalanceProgressAnimator and null until Initialize runs. UpdateProgressBar
        /// calls Animate on it whenever total is non-zero, so a bar update before Initialize would
        /// throw a NullReferenceException.
        /// </summary>
        private ProgressAnimator _progressAnimator;

        #region Controllers
        /// <summary>
        /// The public node fields in this region are null until InitializeComponents assigns them
        /// from the scene by id. Each one is searched under the parent node named in its lookup.
        /// </summary>
        public ControlNode _panel;
        public ControlNode _panelsContainer;
        public ControlNode _steps;
        public ControlNode _lucy;
        public ControlNode _groupContainer;
        public ProgressBarNode _progressContainer;
        public ControlNode _coinsAnimPanel;
        public MultilineBitmapTextNode _tutorialPanelTxt;
        public MultilineBitmapTextNode _tutorialPanelTxt2;
        public MultilineBitmapTextNode _tutorialPanelTxt3;
        public ContainerNode _root;
        public TexturedMeshNode _glow;
        public TexturedMeshNode _ellipse;
        public TexturedSkinnerNode _kofta_1;
        public TexturedMeshNode _ellipse_frame;
        public TexturedSkinnerNode _hair_back;
        public TexturedSkinnerNode _arm_l;
        public TexturedSkinnerNode _hair_r_2;
        public TexturedSkinnerNode _arm_r;
        public TexturedSkinnerNode _hair_l_2;
        public TexturedMeshNode _hand_v2_l_3;
        public TexturedSkinnerNode _body;
        public TexturedMeshNode _card;
        public TexturedSkinnerNode _white_r;
        public TexturedMeshNode _pupil_r;
        public TexturedSkinnerNode _white_l;
        public TexturedMeshNode _pupil_l;
        public TexturedMeshNode _blink_l_2;
        public TexturedMeshNode _hand_v3_r_7;
        public TexturedMeshNode _hand_v2_r_1;
        public TexturedSkinnerNode _hand_v2_l_2;
        public TexturedMeshNode _hand_v2_l_4;
        public TexturedMeshNode _hand_v2_l_5;
        public TexturedMeshNode _hand_l_v6;
        public TexturedMeshNode _hand_v2_r_47;
        public TexturedMeshNode _hand_r_32;
        public TexturedMeshNode _hand_r_33;
        public TexturedMeshNode _card2;
        public TexturedMeshNode _hand_v2_r_6;
        public TexturedMeshNode _blink_l_1;
        public TexturedMeshNode _blink_l_3;
        public TexturedMeshNode _blink_r_3;
        public TexturedMeshNode _blink_r_1;
        public TexturedMeshNode _blink_r_2;
        public TexturedSkinnerNode _hair_l;
        public TexturedSkinnerNode _hair_r_3;
        public TexturedSkinnerNode _hair_r;
        public TexturedSkinnerNode _locon;
        public TexturedSkinnerNode _a;
        public TexturedSkinnerNode _e_i;
        public TexturedMeshNode _l;
        public TexturedMeshNode _m_p;
        public TexturedMeshNode _moutch;
        public TexturedMeshNode _o_u;
        public TexturedMeshNode _a_2_00018;
        public TexturedMeshNode _hand_r_31;
        public TexturedMeshNode _hand_r_35;
        public TexturedMeshNode _hand_v2_r_5;
        public TexturedMeshNode _hand_v2_r_7;
        public TexturedMeshNode _hand_v2_r_48;
        public TexturedSkinnerNode _gift_hand_2;
        public TexturedMeshNode _gift_cap_2;
        public TexturedMeshNode _hand_r_34;
        public TexturedMeshNode _brushL;
        public TexturedMeshNode _brushR;
        public TexturedMeshNode _r_hand_1;
        public TexturedMeshNode _l_hand_1;
        public TexturedMeshNode _l_hand_2;
        public TexturedMeshNode _r_hand_rukav;
        public TexturedMeshNode _l_hand_3;
        public TexturedMeshNode _hand_v2_r_8;
        public ControlNode _dot1;
        public ControlNode _dot2;
        public ControlNode _dot3;
        public ControlNode _texts;
        public ProgressBarNode _progressBar;
        public MultilineBitmapTextNode _headerTxt;
        public MultilineBitmapTextNode _counterTxt;
        public MultilineBitmapTextNode _totalTxt;
        /// <summary>
        /// These collections hold all nodes found under _lucy with a given id, for ids that can
        /// occur more than once in the character rig.
        /// </summary>
        public IReadOnlyCollection<TexturedMeshNode> _lucylights_;
        public IReadOnlyCollection<TexturedSkinnerNode> _lucyhand_v2_l_1;
        public IReadOnlyCollection<TexturedSkinnerNode> _lucyhead_2;
        public IReadOnlyCollection<TexturedMeshNode> _lucyhand_v3_r_5;
        public IReadOnlyCollection<TexturedMeshNode> _lucyhand_v1_L_7;
        public IReadOnlyCollection<TexturedSkinnerNode> _lucyhand_8_r;
        public IReadOnlyCollection<TexturedSkinnerNode> _lucyhand_l_v5;

        public ContainerNode _all_;

        public MultilineBitmapTextNode _spinTimesTxt;
        public MultilineBitmapTextNode _reachLevelTxt;
        public MultilineBitmapTextNode _levelUpTxt;

        /// <summary>
        /// Bone containers of the character rig. Each one is found under its parent bone, so
        /// together they mirror the rig's skeleton hierarchy.
        /// </summary>
        public ContainerNode _bone;
        public ContainerNode _bone56;
        public ContainerNode _bone60;
        public ContainerNode _bone2;
        public ContainerNode _bone91;
        public ContainerNode _bone3;
        public ContainerNode _bone4;
        public ContainerNode _bone54;
        public ContainerNode _bone57;
        public ContainerNode _bone5;
        public ContainerNode _bone55;
        public ContainerNode _bone92;
        public ContainerNode _bone58;
        public ContainerNode _bone6;
        public ContainerNode _bone13;
        public ContainerNode _bone21;
        public ContainerNode _bone41;
        public ContainerNode _bone69;
        public ContainerNode _bone82;
        public ContainerNode _bone61;
        public ContainerNode _bone7;
        public ContainerNode _bone14;
        public ContainerNode _bone22;
        public ContainerNode _bone30;
        public ContainerNode _bone72;
        public ContainerNode _bone42;
        public ContainerNode _bone46;
        public ContainerNode _bone48;
        public ContainerNode _bone50;
        public ContainerNode _bone52;
        public ContainerNode _bone70;
        public ContainerNode _bone83;
        public ContainerNode _bone85;
        public ContainerNode _bone87;
        public ContainerNode _bone96;
        public ContainerNode _bone101;
        public ContainerNode _bone62;
        public ContainerNode _bone88;
        public ContainerNode _bone93;
        public ContainerNode _bone99;
        public ContainerNode _bone8;
        public ContainerNode _bone15;
        public ContainerNode _bone23;
        public ContainerNode _bone31;
        public ContainerNode _bone73;
        public ContainerNode _bone43;
        public ContainerNode _bone47;
        public ContainerNode _bone67;
        public ContainerNode _bone49;
        public ContainerNode _bone59;
        public ContainerNode _bone68;
        public ContainerNode _bone51;
        public ContainerNode _bone53;
        public ContainerNode _bone71;
        public ContainerNode _bone84;
        public ContainerNode _bone86;
        public ContainerNode _bone97;
        public ContainerNode _bone63;
        public ContainerNode _bone89;
        public ContainerNode _bone94;
        public ContainerNode _bone100;
        public ContainerNode _bone9;
        public ContainerNode _bone16;
        public ContainerNode _bone24;
        public ContainerNode _bone32;
        public ContainerNode _bone74;
        public ContainerNode _bone44;
        public ContainerNode _bone98;
        public ContainerNode _bone90;
        public ContainerNode _bone95;
        public ContainerNode _bone10;
        public ContainerNode _bone17;
        public ContainerNode _bone25;
        public ContainerNode _bone33;
        public ContainerNode _bone75;
        public ContainerNode _bone45;
        public ContainerNode _bone11;
        public ContainerNode _bone18;
        public ContainerNode _bone26;
        public ContainerNode _bone34;
        public ContainerNode _bone76;
        public ContainerNode _bone12;
        public ContainerNode _bone19;
        public ContainerNode _bone27;
        public ContainerNode _bone35;
        public ContainerNode _bone77;
        public ContainerNode _bone20;
        public ContainerNode _bone28;
        public ContainerNode _bone36;
        public ContainerNode _bone78;
        public ContainerNode _bone29;
        public ContainerNode _bone37;
        public ContainerNode _bone79;
        public ContainerNode _bone38;
        public ContainerNode _bone80;
        public ContainerNode _bone39;
        public ContainerNode _bone81;
        public ContainerNode _bone40;
        public ContainerNode _bone64;
        public ContainerNode _bone65;
        public ContainerNode _bone66;
        #endregion

        /// <summary>
        /// Both events start with an empty delegate, so invoking them with no subscribers does not
        /// throw a NullReferenceException.
        /// </summary>
        public event Action<TutorialStepModel> StepCompleted = delegate { };
        public event Action<TutorialStepModel> StepActionActivated = delegate { };

        /// <summary>
        /// Passes the scene node and content manager to UIControlV3 and adds no state of its own.
        /// </summary>
        public OnBoardingProgressTutorialView(ContainerNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
        {
        }

        /// <summary>
        /// Must be called once before ActivateStep, InitStepProgress or UpdateStepProgress. It
        /// picks the dot layout for the number of groups and creates the progress animator those
        /// methods rely on.
        /// </summary>
        public void Initialize(int groupCount)
        {
            InitStepGroupIndicators(groupCount);
            InitBalanceProgressAnimator();
        }

        private void InitBalanceProgressAnimator()
        {
            // The animator starts at 0, is given the progress container's FramePulse, and reports
            // each value it produces to UpdateTutorialProgress. The two null actions and the false
            // flag are passed through as they stand.
            _progressAnimator = new ProgressAnimator(_progressContainer.FramePulse, 0, UpdateTutorialProgress, (Action)null, (Action)null, false);
        }

        private void UpdateTutorialProgress(double progressValue)
        {
            // Receives the fraction computed in UpdateProgressBar, for example 0.75 for 3 of 4,
            // narrowed from double to float for the bar's numeric value.
            _progressBar.Numeric.Value = (float)progressValue;
        }

        private void InitStepGroupIndicators(int groupCount)
        {
            // Only the upper bound is capped: 2 sends "group2" and 7 sends "group3". A groupCount
            // of 0 or below is sent unchanged, for example "group0".
            int groupTypeCount = groupCount > MaxStepGroupCount ? MaxStepGroupCount : groupCount;
            _groupContainer.StateMachine.SendEvent(new ParamEvent<string>("group" + groupTypeCount));
        }

        /// <summary>
        /// Stays true until the first UpdateProgressBar call with a non-zero total, then stays
        /// false for the life of the view. Calls with total 0 return before reaching it, so they do
        /// not use up the instant first update.
        /// </summary>
        private bool _isFirstProgressUpdate = true;

        /// <summary>
        /// Runs in order: header and total text, then the counter and bar, then the group dot. All
        /// three read the same OnBoardingProgressStepData from step.StepData.
        /// </summary>
        public void ActivateStep(TutorialStepModel step)
        {
            InitStepPanelProgressBaseInfo(step.StepData.GetData<OnBoardingProgressStepData>());
            InitStepProgress(step.StepData);
            InitStepGroupIndicator(step.StepData.GetData<OnBoardingProgressStepData>());
        }

        private void InitStepPanelProgressBaseInfo(OnBoardingProgressStepData data)
        {
            // The matching text node's visual text is used as a composite format string, with
            // total as argument {0}. If groupId matches none of the cases, the header keeps
            // whatever text it had before. A template with an index above {0} or unbalanced braces
            // makes string.Format throw a FormatException.
            switch (data.groupId)
            {
                case SpinTimesGroupId:
                    _headerTxt.TextBlockRenderer.Text = string.Format(SpinTimesTxtText, data.total);
                    break;
                case ReachLevelGroupId:
                    _headerTxt.TextBlockRenderer.Text = string.Format(ReachLevelTxtText, data.total);
                    break;
                case LevelUpGroupId:
                    _headerTxt.TextBlockRenderer.Text = string.Format(LevelUpTxtText, data.total);
                    break;
            }
            // The total text is set for every groupId, including ones the switch above does not
            // handle.
            _totalTxt.TextBlockRenderer.Text = data.total.ToString();
        }

        /// <summary>
        /// For a listed type, the counter and the bar use the same reduced value. For example,
        /// "levelup" with current 2 and total 5 shows 1 and animates to 1/5 = 0.2. An unlisted type
        /// with current 4 and total 10 shows 4, but the bar goes to 0.
        /// </summary>
        public void InitStepProgress(StepDataModel stepData)
        {
            var currentProgress = GetCurrentProgress(stepData);
            _counterTxt.TextBlockRenderer.Text = currentProgress.ToString();
            var progressValue = StepTypesWithSetOfSteps.Contains(stepData.DataType) ? currentProgress : 0;
            UpdateProgressBar(progressValue, stepData.GetData<OnBoardingProgressStepData>().total);
        }

        /// <summary>
        /// Returns current minus one for the types in StepTypesWithSetOfSteps and current unchanged
        /// for all others. A listed type whose current is 0 yields -1, which is shown and passed to
        /// the bar as is.
        /// </summary>
        private int GetCurrentProgress(StepDataModel stepData)
        {
            var current = stepData.GetData<OnBoardingProgressStepData>().current;
            if (StepTypesWithSetOfSteps.Contains(stepData.DataType))
            {
                return current - 1;
            }
            return current;
        }

        /// <summary>
        /// Only sends "active" to one dot and never resets the others, so a dot lit for an earlier
        /// group stays lit unless one of the Dot*_Default methods is called. A groupId outside 1 to
        /// 3 changes no dot.
        /// </summary>
        private void InitStepGroupIndicator(OnBoardingProgressStepData data)
        {
            switch (data.groupId)
            {
                case 1:
                    Dot1_Active();
                    break;
                case 2:
                    Dot2_Active();
                    break;
                case 3:
                    Dot3_Active();
                    break;
            }
        }

        /// <summary>
        /// Nothing happens when total is 0, so the bar keeps its previous value. Casting current to
        /// double avoids integer division: 3 of 4 gives 0.75, not 0. No clamping is done, so a
        /// negative current or one above total gives a fraction below 0 or above 1.
        /// </summary>
        private void UpdateProgressBar(int current, int total)
        {
            if (total != 0)
            {
                var progress = (double)current / total;
                // The flag is cleared before Animate is called, so only the first non-zero-total
                // update ever uses duration 0.
                var progressUpdateDuration = _isFirstProgressUpdate ? 0 : UpdateAnimationTime;
                _isFirstProgressUpdate = false;
                _progressAnimator.Animate(progress, progressUpdateDuration);
            }
        }

        /// <summary>
        /// Wraps Steps_IntroLucy and posts "introLucy" to the steps node without waiting.
        /// </summary>
        public void ShowLucyStepSpinIntro()
        {
            Steps_IntroLucy();
        }

        /// <summary>
        /// Wraps Steps_LevelUpFaster and posts "levelUpFaster" to the steps node.
        /// </summary>
        public void ShowLucyLevelUpFaster()
        {
            Steps_LevelUpFaster();
        }

        /// <summary>
        /// Posts the same "unlockNewGames" event as Steps_UnlockNewGames, but through the async
        /// post, and returns its task so the caller can await it.
        /// </summary>
        public Task ShowLucyMachineUnlocked()
        {
            return _steps.PostStateMachineEventAsync("unlockNewGames");
        }

        /// <summary>
        /// Wraps Steps_YesActive and posts "yesActive" to the steps node.
        /// </summary>
        public void ShowLucyYesMovement()
        {
            Steps_YesActive();
        }

        /// <summary>
        /// Unlike InitStepProgress, this uses the raw current value for every type, with no minus
        /// one and no zeroing. For example, "spin" with current 3 and total 5 shows 2 and 0.4 on
        /// activation, then 3 and 0.6 here. GetData is called three times on the same step data.
        /// </summary>
        public void UpdateStepProgress(TutorialStepModel currentStep)
        {
            _counterTxt.TextBlockRenderer.Text = currentStep.StepData.GetData<OnBoardingProgressStepData>().current.ToString();
            UpdateProgressBar(currentStep.StepData.GetData<OnBoardingProgressStepData>().current, currentStep.StepData.GetData<OnBoardingProgressStepData>().total);
        }

        /// <summary>
        /// "handsClap" is posted without waiting. The returned task completes once the coins
        /// panel's async post of "play" completes.
        /// </summary>
        public async Task ShowGroupStepsCompletedAnimation()
        {
            Steps_HandsClap();
            await _coinsAnimPanel.PostStateMachineEventAsync("play");
        }

        /// <summary>
        /// Same sequence as ShowGroupStepsCompletedAnimation, but posts "wellDone" to the steps
        /// node instead of "handsClap".
        /// </summary>
        public async Task ShowGroupStepsCompletedAnimationWithPraise()
        {
            Steps_WellDone();
            await _coinsAnimPanel.PostStateMachineEventAsync("play");
        }

        /// <summary>
        /// Disposes the animator but leaves the field pointing at it. A later Dispose(true)
        /// therefore calls DisposeIfNotNull on the same instance again.
        /// </summary>
        public void Remove()
        {
            _progressAnimator.DisposeIfNotNull();
        }

        /// <summary>
        /// The animator is disposed only when disposing is true. The base class is disposed in both
        /// cases, after the animator.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _progressAnimator.DisposeIfNotNull();
            }

            base.Dispose(disposing);
        }

        #region Controller Methods
        /// <summary>
        /// Each method in this region posts one fixed event name to one node's state machine. The
        /// strings are what is sent, so they must match the event names defined for that node in
        /// the scene.
        /// </summary>
        public void Steps_Default()
        {
            _steps.PostStateMachineEvent("default");
        }

        public void Steps_IntroLucy()
        {
            _steps.PostStateMachineEvent("introLucy");
        }

        public void Steps_YesActive()
        {
            _steps.PostStateMachineEvent("yesActive");
        }

        public void Steps_HandsClap()
        {
            _steps.PostStateMachineEvent("handsClap");
        }

        public void Steps_WellDone()
        {
            _steps.PostStateMachineEvent("wellDone");
        }

        public void Steps_LevelUpFaster()
        {
            _steps.PostStateMachineEvent("levelUpFaster");
        }

        public void Steps_UnlockNewGames()
        {
            _steps.PostStateMachineEvent("unlockNewGames");
        }

        public void Lucy_Default()
        {
            _lucy.PostStateMachineEvent("default");
        }

        /// <summary>
        /// The method name drops the underscore, but the event string sent is "Lusy_1_2_anim". The
        /// event strings in this group use the spelling Lusy, while the method names use Lucy.
        /// </summary>
        public void Lucy_Lusy12Anim()
        {
            _lucy.PostStateMachineEvent("Lusy_1_2_anim");
        }

        public void Lucy_Lusy2Anim()
        {
            _lucy.PostStateMachineEvent("Lusy_2_anim");
        }

        public void Lucy_Lusy2Idle()
        {
            _lucy.PostStateMachineEvent("Lusy_2_idle");
        }

        public void Lucy_Lusy2Out()
        {
            _lucy.PostStateMachineEvent("Lusy_2_out");
        }

        public void Lucy_Lusy3Anim()
        {
            _lucy.PostStateMachineEvent("Lusy_3_anim");
        }

        public void Lucy_Lusy3Idle()
        {
            _lucy.PostStateMachineEvent("Lusy_3_idle");
        }

        public void Lucy_Lusy4Anim()
        {
            _lucy.PostStateMachineEvent("Lusy_4_anim");
        }

        public void Lucy_Lusy4Idle()
        {
            _lucy.PostStateMachineEvent("Lusy_4_idle");
        }

        public void Lucy_Lusy4Out()
        {
            _lucy.PostStateMachineEvent("Lusy_4_out");
        }

        public void Lucy_Lusy5Anim()
        {
            _lucy.PostStateMachineEvent("Lusy_5_anim");
        }

        public void Lucy_Lusy5Idle()
        {
            _lucy.PostStateMachineEvent("Lusy_5_idle");
        }

        public void Lucy_Lusy5Out()
        {
            _lucy.PostStateMachineEvent("Lusy_5_out");
        }

        /// <summary>
        /// Unlike its neighbours, this event has no _anim or _idle suffix.
        /// </summary>
        public void Lucy_Lusy6()
        {
            _lucy.PostStateMachineEvent("Lusy_6");
        }

        public void Lucy_Lusy6Idle()
        {
            _lucy.PostStateMachineEvent("Lusy_6_idle");
        }

        public void Lucy_Lusy6InWin()
        {
            _lucy.PostStateMachineEvent("Lusy_6_in_win");
        }

        public void Lucy_Lusy6Out()
        {
            _lucy.PostStateMachineEvent("Lusy_6_out");
        }

        public void Lucy_Lusy7()
        {
            _lucy.PostStateMachineEvent("Lusy_7");
        }

        public void Lucy_Lusy7New()
        {
            _lucy.PostStateMachineEvent("Lusy_7_new");
        }

        public void Lucy_Lusy7New2()
        {
            _lucy.PostStateMachineEvent("Lusy_7_new2");
        }

        public void Lucy_Lusy8()
        {
            _lucy.PostStateMachineEvent("Lusy_8");
        }

        public void Lucy_Lusy9()
        {
            _lucy.PostStateMachineEvent("Lusy_9");
        }

        public void Lucy_LusyFTUEUICheering()
        {
            _lucy.PostStateMachineEvent("Lusy_FTUE_UI_cheering");
        }

        public void Lucy_LusyFTUEUIClap()
        {
            _lucy.PostStateMachineEvent("Lusy_FTUE_UI_clap");
        }

        public void Lucy_LusyFTUEUIHandsUp()
        {
            _lucy.PostStateMachineEvent("Lusy_FTUE_UI_hands_up");
        }

        public void Lucy_LusyFTUEUIIdle()
        {
            _lucy.PostStateMachineEvent("Lusy_FTUE_UI_idle");
        }

        public void Lucy_LusyFTUEUIIdle10anim()
        {
            _lucy.PostStateMachineEvent("Lusy_FTUE_UI_idle_10anim");
        }

        public void Lucy_LusyFTUEUILipsing()
        {
            _lucy.PostStateMachineEvent("Lusy_FTUE_UI_lipsing");
        }

        public void Lucy_Lusy10Anim()
        {
            _lucy.PostStateMachineEvent("Lusy_10_anim");
        }

        public void Lucy_Lusy10AnimRepeat()
        {
            _lucy.PostStateMachineEvent("Lusy_10_anim_repeat");
        }

        public void Lucy_Lusy10New()
        {
            _lucy.PostStateMachineEvent("Lusy_10_new");
        }

        public void Lucy_Lusy10NewRepeat()
        {
            _lucy.PostStateMachineEvent("Lusy_10_new_repeat");
        }

        /// <summary>
        /// The repeat counterpart of Lucy_Lusy12Anim, posting "Lusy_1_2_anim_repeat".
        /// </summary>
        public void Lucy_Lusy12AnimRepeat()
        {
            _lucy.PostStateMachineEvent("Lusy_1_2_anim_repeat");
        }

        public void Lucy_Lusy2AnimRepeat()
        {
            _lucy.PostStateMachineEvent("Lusy_2_anim_repeat");
        }

        public void Lucy_Lusy2IdleRepeat()
        {
            _lucy.PostStateMachineEvent("Lusy_2_idle_repeat");
        }

        public void Lucy_Lusy2OutRepeat()
        {
            _lucy.PostStateMachineEvent("Lusy_2_out_repeat");
        }

        public void Lucy_Lusy3AnimRepeat()
        {
            _lucy.PostStateMachineEvent("Lusy_3_anim_repeat");
        }

        public void Lucy_Lusy3IdleRepeat()
        {
            _lucy.PostStateMachineEvent("Lusy_3_idle_repeat");
        }

        public void Lucy_Lusy4AnimRepeat()
        {
            _lucy.PostStateMachineEvent("Lusy_4_anim_repeat");
        }

        public void Lucy_Lusy4IdleRepeat()
        {
            _lucy.PostStateMachineEvent("Lusy_4_idle_repeat");
        }

        public void Lucy_Lusy4OutRepeat()
        {
            _lucy.PostStateMachineEvent("Lusy_4_out_repeat");
        }

        public void Lucy_Lusy5AnimRepeat()
        {
            _lucy.PostStateMachineEvent("Lusy_5_anim_repeat");
        }

        public void Lucy_Lusy5IdleRepeat()
        {
            _lucy.PostStateMachineEvent("Lusy_5_idle_repeat");
        }

        public void Lucy_Lusy5OutRepeat()
        {
            _lucy.PostStateMachineEvent("Lusy_5_out_repeat");
        }

        public void Lucy_Lusy6Repeat()
        {
            _lucy.PostStateMachineEvent("Lusy_6_repeat");
        }

        public void Lucy_Lusy6IdleRepeat()
        {
            _lucy.PostStateMachineEvent("Lusy_6_idle_repeat");
        }

        public void Lucy_Lusy6InWinRepeat()
        {
            _lucy.PostStateMachineEvent("Lusy_6_in_win_repeat");
        }

        public void Lucy_Lusy6OutRepeat()
        {
            _lucy.PostStateMachineEvent("Lusy_6_out_repeat");
        }

        public void Lucy_Lusy7Repeat()
        {
            _lucy.PostStateMachineEvent("Lusy_7_repeat");
        }

        public void Lucy_Lusy7NewRepeat()
        {
            _lucy.PostStateMachineEvent("Lusy_7_new_repeat");
        }

        public void Lucy_Lusy7New2Repeat()
        {
            _lucy.PostStateMachineEvent("Lusy_7_new2_repeat");
        }

        public void Lucy_Lusy8Repeat()
        {
            _lucy.PostStateMachineEvent("Lusy_8_repeat");
        }

        public void Lucy_Lusy9Repeat()
        {
            _lucy.PostStateMachineEvent("Lusy_9_repeat");
        }

        public void Lucy_LusyFTUEUICheeringRepeat()
        {
            _lucy.PostStateMachineEvent("Lusy_FTUE_UI_cheering_repeat");
        }

        public void Lucy_LusyFTUEUIClapRepeat()
        {
            _lucy.PostStateMachineEvent("Lusy_FTUE_UI_clap_repeat");
        }

        public void Lucy_LusyFTUEUIHandsUpRepeat()
        {
            _lucy.PostStateMachineEvent("Lusy_FTUE_UI_hands_up_repeat");
        }

        public void Lucy_LusyFTUEUIIdleRepeat()
        {
            _lucy.PostStateMachineEvent("Lusy_FTUE_UI_idle_repeat");
        }

        public void Lucy_LusyFTUEUIIdle10animRepeat()
        {
            _lucy.PostStateMachineEvent("Lusy_FTUE_UI_idle_10anim_repeat");
        }

        public void Lucy_LusyFTUEUILipsingRepeat()
        {
            _lucy.PostStateMachineEvent("Lusy_FTUE_UI_lipsing_repeat");
        }

        /// <summary>
        /// These post the same event names that InitStepGroupIndicators builds, but through
        /// PostStateMachineEvent instead of StateMachine.SendEvent.
        /// </summary>
        public void GroupContainer_Group1()
        {
            _groupContainer.PostStateMachineEvent("group1");
        }

        public void GroupContainer_Group2()
        {
            _groupContainer.PostStateMachineEvent("group2");
        }

        public void GroupContainer_Group3()
        {
            _groupContainer.PostStateMachineEvent("group3");
        }

        /// <summary>
        /// Of the dot methods, InitStepGroupIndicator only calls the Active ones, depending on
        /// groupId. The Default ones are available to reset a dot.
        /// </summary>
        public void Dot1_Default()
        {
            _dot1.PostStateMachineEvent("default");
        }

        public void Dot1_Active()
        {
            _dot1.PostStateMachineEvent("active");
        }

        public void Dot2_Default()
        {
            _dot2.PostStateMachineEvent("default");
        }

        public void Dot2_Active()
        {
            _dot2.PostStateMachineEvent("active");
        }

        public void Dot3_Default()
        {
            _dot3.PostStateMachineEvent("default");
        }

        public void Dot3_Active()
        {
            _dot3.PostStateMachineEvent("active");
        }

        /// <summary>
        /// CoinsAnimPanel_Play posts "play" without returning a task, unlike the awaited post in
        /// the group-completed animations.
        /// </summary>
        public void CoinsAnimPanel_Default()
        {
            _coinsAnimPanel.PostStateMachineEvent("default");
        }

        public void CoinsAnimPanel_Play()
        {
            _coinsAnimPanel.PostStateMachineEvent("play");
        }
        #endregion
        #region Initialization
        /// <summary>
        /// Every lookup after the first is scoped to a node assigned earlier in this method, so the
        /// order matters. A parent must be assigned before its children are searched, or FindById
        /// would be called on a null field. For example, _panelsContainer must come before _steps,
        /// and _bone3 before _bone4.
        /// </summary>
        protected override void InitializeComponents()
        {
            _panel = _sceneObject.FindById<ControlNode>("Panel");
            _panelsContainer = _panel.FindById<ControlNode>("PanelsContainer");
            _steps = _panelsContainer.FindById<ControlNode>("steps");
            _lucy = _panelsContainer.FindById<ControlNode>("Lucy");
            _groupContainer = _panelsContainer.FindById<ControlNode>("groupContainer");
            _progressContainer = _panelsContainer.FindById<ProgressBarNode>("progressContainer");
            _coinsAnimPanel = _panelsContainer.FindById<ControlNode>("coinsAnimPanel");
            _tutorialPanelTxt = _steps.FindById<MultilineBitmapTextNode>("tutorialPanelTxt");
            _tutorialPanelTxt2 = _steps.FindById<MultilineBitmapTextNode>("tutorialPanelTxt2");
            _tutorialPanelTxt3 = _steps.FindById<MultilineBitmapTextNode>("tutorialPanelTxt3");
            // _root is used later to find _all_, the container that the rig's bone hierarchy hangs
            // from.
            _root = _lucy.FindById<ContainerNode>("root");
            _glow = _lucy.FindById<TexturedMeshNode>("glow");
            _ellipse = _lucy.FindById<TexturedMeshNode>("ellipse");
            _kofta_1 = _lucy.FindById<TexturedSkinnerNode>("kofta_1");
            _ellipse_frame = _lucy.FindById<TexturedMeshNode>("ellipse_frame");
            _hair_back = _lucy.FindById<TexturedSkinnerNode>("hair_back");
            _arm_l = _lucy.FindById<TexturedSkinnerNode>("arm_l");
            _hair_r_2 = _lucy.FindById<TexturedSkinnerNode>("hair_r_2");
            _arm_r = _lucy.FindById<TexturedSkinnerNode>("arm_r");
            _hair_l_2 = _lucy.FindById<TexturedSkinnerNode>("hair_l_2");
            _hand_v2_l_3 = _lucy.FindById<TexturedMeshNode>("hand_v2_l_3");
            _body = _lucy.FindById<TexturedSkinnerNode>("body");
            _card = _lucy.FindById<TexturedMeshNode>("card");
            _white_r = _lucy.FindById<TexturedSkinnerNode>("white_r");
            _pupil_r = _lucy.FindById<TexturedMeshNode>("pupil_r");
            _white_l = _lucy.FindById<TexturedSkinnerNode>("white_l");
            _pupil_l = _lucy.FindById<TexturedMeshNode>("pupil_l");
            _blink_l_2 = _lucy.FindById<TexturedMeshNode>("blink_l_2");
            _hand_v3_r_7 = _lucy.FindById<TexturedMeshNode>("hand_v3_r_7");
            _hand_v2_r_1 = _lucy.FindById<TexturedMeshNode>("hand_v2_r_1");
            _hand_v2_l_2 = _lucy.FindById<TexturedSkinnerNode>("hand_v2_l_2");
            _hand_v2_l_4 = _lucy.FindById<TexturedMeshNode>("hand_v2_l_4");
            _hand_v2_l_5 = _lucy.FindById<TexturedMeshNode>("hand_v2_l_5");
            _hand_l_v6 = _lucy.FindById<TexturedMeshNode>("hand_l_v6");
            _hand_v2_r_47 = _lucy.FindById<TexturedMeshNode>("hand_v2_r_47");
            _hand_r_32 = _lucy.FindById<TexturedMeshNode>("hand_r_32");
            _hand_r_33 = _lucy.FindById<TexturedMeshNode>("hand_r_33");
            _card2 = _lucy.FindById<TexturedMeshNode>("card2");
            _hand_v2_r_6 = _lucy.FindById<TexturedMeshNode>("hand_v2_r_6");
            _blink_l_1 = _lucy.FindById<TexturedMeshNode>("blink_l_1");
            _blink_l_3 = _lucy.FindById<TexturedMeshNode>("blink_l_3");
            _blink_r_3 = _lucy.FindById<TexturedMeshNode>("blink_r_3");
            _blink_r_1 = _lucy.FindById<TexturedMeshNode>("blink_r_1");
            _blink_r_2 = _lucy.FindById<TexturedMeshNode>("blink_r_2");
            _hair_l = _lucy.FindById<TexturedSkinnerNode>("hair_l");
            _hair_r_3 = _lucy.FindById<TexturedSkinnerNode>("hair_r_3");
            _hair_r = _lucy.FindById<TexturedSkinnerNode>("hair_r");
            _locon = _lucy.FindById<TexturedSkinnerNode>("locon");
            _a = _lucy.FindById<TexturedSkinnerNode>("a");
            _e_i = _lucy.FindById<TexturedSkinnerNode>("e_i");
            _l = _lucy.FindById<TexturedMeshNode>("l");
            _m_p = _lucy.FindById<TexturedMeshNode>("m_p");
            _moutch = _lucy.FindById<TexturedMeshNode>("moutch");
            _o_u = _lucy.FindById<TexturedMeshNode>("o_u");
            _a_2_00018 = _lucy.FindById<TexturedMeshNode>("a_2_00018");
            _hand_r_31 = _lucy.FindById<TexturedMeshNode>("hand_r_31");
            _hand_r_35 = _lucy.FindById<TexturedMeshNode>("hand_r_35");
            _hand_v2_r_5 = _lucy.FindById<TexturedMeshNode>("hand_v2_r_5");
            _hand_v2_r_7 = _lucy.FindById<TexturedMeshNode>("hand_v2_r_7");
            _hand_v2_r_48 = _lucy.FindById<TexturedMeshNode>("hand_v2_r_48");
            _gift_hand_2 = _lucy.FindById<TexturedSkinnerNode>("gift_hand_2");
            _gift_cap_2 = _lucy.FindById<TexturedMeshNode>("gift_cap_2");
            _hand_r_34 = _lucy.FindById<TexturedMeshNode>("hand_r_34");
            _brushL = _lucy.FindById<TexturedMeshNode>("brushL");
            _brushR = _lucy.FindById<TexturedMeshNode>("brushR");
            // These ids are written with capital R and L as they appear in the scene, while the
            // field names are lower-case.
            _r_hand_1 = _lucy.FindById<TexturedMeshNode>("R_hand_1");
            _l_hand_1 = _lucy.FindById<TexturedMeshNode>("L_hand_1");
            _l_hand_2 = _lucy.FindById<TexturedMeshNode>("L_hand_2");
            _r_hand_rukav = _lucy.FindById<TexturedMeshNode>("R_hand_rukav");
            _l_hand_3 = _lucy.FindById<TexturedMeshNode>("L_hand_3");
            _hand_v2_r_8 = _lucy.FindById<TexturedMeshNode>("hand_v2_r_8");
            // The three group dots live under _groupContainer, the same node that receives the
            // "group" + n layout event.
            _dot1 = _groupContainer.FindById<ControlNode>("dot1");
            _dot2 = _groupContainer.FindById<ControlNode>("dot2");
            _dot3 = _groupContainer.FindById<ControlNode>("dot3");
            _texts = _progressContainer.FindById<ControlNode>("texts");
            // This inner ProgressBarNode is the one whose value UpdateTutorialProgress sets. The
            // outer _progressContainer supplies the FramePulse given to the animator.
            _progressBar = _progressContainer.FindById<ProgressBarNode>("ProgressBar");
            _headerTxt = _progressContainer.FindById<MultilineBitmapTextNode>("headerTxt");
            _counterTxt = _progressContainer.FindById<MultilineBitmapTextNode>("counterTxt");
            _totalTxt = _progressContainer.FindById<MultilineBitmapTextNode>("totalTxt");
            // FindAllById gathers every node under _lucy with the given id into a read-only
            // collection, rather than a single node.
            _lucylights_ = _lucy.FindAllById<TexturedMeshNode>("lights_");
            _lucyhand_v2_l_1 = _lucy.FindAllById<TexturedSkinnerNode>("hand_v2_l_1");
            _lucyhead_2 = _lucy.FindAllById<TexturedSkinnerNode>("head_2");
            _lucyhand_v3_r_5 = _lucy.FindAllById<TexturedMeshNode>("hand_v3_r_5");
            _lucyhand_v1_L_7 = _lucy.FindAllById<TexturedMeshNode>("hand_v1_L_7");
            _lucyhand_8_r = _lucy.FindAllById<TexturedSkinnerNode>("hand_8_r");
            _lucyhand_l_v5 = _lucy.FindAllById<TexturedSkinnerNode>("hand_l_v5");
            _all_ = _root.FindById<ContainerNode>("all_");
            // These three text nodes under _texts supply the header templates read by the
            // properties in the Translations region.
            _spinTimesTxt = _texts.FindById<MultilineBitmapTextNode>("spinTimesTxt");
            _reachLevelTxt = _texts.FindById<MultilineBitmapTextNode>("reachLevelTxt");
            _levelUpTxt = _texts.FindById<MultilineBitmapTextNode>("levelUpTxt");
            // The rig has three roots under _all_: bone, bone56 and bone60. Each later bone is
            // searched under its own parent, for example bone, then bone2, then bone3, which
            // branches into bone4, bone54 and bone57. The longest chain ends with bone40, bone64,
            // bone65 and bone66.
            _bone = _all_.FindById<ContainerNode>("bone");
            _bone56 = _all_.FindById<ContainerNode>("bone56");
            _bone60 = _all_.FindById<ContainerNode>("bone60");
            _bone2 = _bone.FindById<ContainerNode>("bone2");
            _bone91 = _bone56.FindById<ContainerNode>("bone91");
            _bone3 = _bone2.FindById<ContainerNode>("bone3");
            _bone4 = _bone3.FindById<ContainerNode>("bone4");
            _bone54 = _bone3.FindById<ContainerNode>("bone54");
            _bone57 = _bone3.FindById<ContainerNode>("bone57");
            _bone5 = _bone4.FindById<ContainerNode>("bone5");
            _bone55 = _bone54.FindById<ContainerNode>("bone55");
            _bone92 = _bone54.FindById<ContainerNode>("bone92");
            _bone58 = _bone57.FindById<ContainerNode>("bone58");
            _bone6 = _bone5.FindById<ContainerNode>("bone6");
            _bone13 = _bone5.FindById<ContainerNode>("bone13");
            _bone21 = _bone5.FindById<ContainerNode>("bone21");
            _bone41 = _bone5.FindById<ContainerNode>("bone41");
            _bone69 = _bone55.FindById<ContainerNode>("bone69");
            _bone82 = _bone55.FindById<ContainerNode>("bone82");
            _bone61 = _bone58.FindById<ContainerNode>("bone61");
            _bone7 = _bone6.FindById<ContainerNode>("bone7");
            _bone14 = _bone13.FindById<ContainerNode>("bone14");
            _bone22 = _bone21.FindById<ContainerNode>("bone22");
            _bone30 = _bone21.FindById<ContainerNode>("bone30");
            _bone72 = _bone21.FindById<ContainerNode>("bone72");
            _bone42 = _bone41.FindById<ContainerNode>("bone42");
            _bone46 = _bone41.FindById<ContainerNode>("bone46");
            _bone48 = _bone41.FindById<ContainerNode>("bone48");
            _bone50 = _bone41.FindById<ContainerNode>("bone50");
            _bone52 = _bone41.FindById<ContainerNode>("bone52");
            _bone70 = _bone69.FindById<ContainerNode>("bone70");
            _bone83 = _bone82.FindById<ContainerNode>("bone83");
            _bone85 = _bone82.FindById<ContainerNode>("bone85");
            _bone87 = _bone82.FindById<ContainerNode>("bone87");
            _bone96 = _bone82.FindById<ContainerNode>("bone96");
            _bone101 = _bone82.FindById<ContainerNode>("bone101");
            _bone62 = _bone61.FindById<ContainerNode>("bone62");
            _bone88 = _bone61.FindById<ContainerNode>("bone88");
            _bone93 = _bone61.FindById<ContainerNode>("bone93");
            _bone99 = _bone61.FindById<ContainerNode>("bone99");
            _bone8 = _bone7.FindById<ContainerNode>("bone8");
            _bone15 = _bone14.FindById<ContainerNode>("bone15");
            _bone23 = _bone22.FindById<ContainerNode>("bone23");
            _bone31 = _bone30.FindById<ContainerNode>("bone31");
            _bone73 = _bone72.FindById<ContainerNode>("bone73");
            _bone43 = _bone42.FindById<ContainerNode>("bone43");
            _bone47 = _bone46.FindById<ContainerNode>("bone47");
            _bone67 = _bone46.FindById<ContainerNode>("bone67");
            _bone49 = _bone48.FindById<ContainerNode>("bone49");
            _bone59 = _bone48.FindById<ContainerNode>("bone59");
            _bone68 = _bone48.FindById<ContainerNode>("bone68");
            _bone51 = _bone50.FindById<ContainerNode>("bone51");
            _bone53 = _bone52.FindById<ContainerNode>("bone53");
            _bone71 = _bone70.FindById<ContainerNode>("bone71");
            _bone84 = _bone83.FindById<ContainerNode>("bone84");
            _bone86 = _bone85.FindById<ContainerNode>("bone86");
            _bone97 = _bone96.FindById<ContainerNode>("bone97");
            _bone63 = _bone62.FindById<ContainerNode>("bone63");
            _bone89 = _bone88.FindById<ContainerNode>("bone89");
            _bone94 = _bone93.FindById<ContainerNode>("bone94");
            _bone100 = _bone99.FindById<ContainerNode>("bone100");
            _bone9 = _bone8.FindById<ContainerNode>("bone9");
            _bone16 = _bone15.FindById<ContainerNode>("bone16");
            _bone24 = _bone23.FindById<ContainerNode>("bone24");
            _bone32 = _bone31.FindById<ContainerNode>("bone32");
            _bone74 = _bone73.FindById<ContainerNode>("bone74");
            _bone44 = _bone43.FindById<ContainerNode>("bone44");
            _bone98 = _bone97.FindById<ContainerNode>("bone98");
            _bone90 = _bone89.FindById<ContainerNode>("bone90");
            _bone95 = _bone94.FindById<ContainerNode>("bone95");
            _bone10 = _bone9.FindById<ContainerNode>("bone10");
            _bone17 = _bone16.FindById<ContainerNode>("bone17");
            _bone25 = _bone24.FindById<ContainerNode>("bone25");
            _bone33 = _bone32.FindById<ContainerNode>("bone33");
            _bone75 = _bone74.FindById<ContainerNode>("bone75");
            _bone45 = _bone44.FindById<ContainerNode>("bone45");
            _bone11 = _bone10.FindById<ContainerNode>("bone11");
            _bone18 = _bone17.FindById<ContainerNode>("bone18");
            _bone26 = _bone25.FindById<ContainerNode>("bone26");
            _bone34 = _bone33.FindById<ContainerNode>("bone34");
            _bone76 = _bone75.FindById<ContainerNode>("bone76");
            _bone12 = _bone11.FindById<ContainerNode>("bone12");
            _bone19 = _bone18.FindById<ContainerNode>("bone19");
            _bone27 = _bone26.FindById<ContainerNode>("bone27");
            _bone35 = _bone34.FindById<ContainerNode>("bone35");
            _bone77 = _bone76.FindById<ContainerNode>("bone77");
            _bone20 = _bone19.FindById<ContainerNode>("bone20");
            _bone28 = _bone27.FindById<ContainerNode>("bone28");
            _bone36 = _bone35.FindById<ContainerNode>("bone36");
            _bone78 = _bone77.FindById<ContainerNode>("bone78");
            _bone29 = _bone28.FindById<ContainerNode>("bone29");
            _bone37 = _bone36.FindById<ContainerNode>("bone37");
            _bone79 = _bone78.FindById<ContainerNode>("bone79");
            _bone38 = _bone37.FindById<ContainerNode>("bone38");
            _bone80 = _bone79.FindById<ContainerNode>("bone80");
            _bone39 = _bone38.FindById<ContainerNode>("bone39");
            _bone81 = _bone80.FindById<ContainerNode>("bone81");
            _bone40 = _bone39.FindById<ContainerNode>("bone40");
            _bone64 = _bone40.FindById<ContainerNode>("bone64");
            _bone65 = _bone64.FindById<ContainerNode>("bone65");
            _bone66 = _bone65.FindById<ContainerNode>("bone66");
            // The base initialization runs only after every field above has been assigned.
            base.InitializeComponents();
        }
        #endregion
        #region Translations
        /// <summary>
        /// Reads the node's visual text on every get, with no caching. The header therefore uses
        /// whatever that node shows at the moment ActivateStep runs, and the property is usable
        /// only after InitializeComponents has assigned _spinTimesTxt.
        /// </summary>
        public string SpinTimesTxtText
        {
            get
            {
                return _spinTimesTxt.GetVisualText();
            }
        }

        /// <summary>
        /// The template for ReachLevelGroupId, formatted with the step total in
        /// InitStepPanelProgressBaseInfo.
        /// </summary>
        public string ReachLevelTxtText
        {
            get
            {
                return _reachLevelTxt.GetVisualText();
            }
        }

        /// <summary>
        /// The template for LevelUpGroupId. Like the other two, it is read fresh from its text node
        /// each time.
        /// </summary>
        public string LevelUpTxtText
        {
            get
            {
                return _levelUpTxt.GetVisualText();
            }
        }
        #endregion
    }
}
