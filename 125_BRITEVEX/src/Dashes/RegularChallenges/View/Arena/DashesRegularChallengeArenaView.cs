/*
 * Drives the dashes challenge panel scene and exposes it to the presenter through
 * IDashesRegularChallengeArenaView. The constructor wires the collect button and gift box touches
 * into plain events, and InitializeComponents resolves every control by id from the loaded scene
 * object. Most state changes post named events to the scene's state machines: _containerDashes for
 * the panel mode, _prizeTray for the rewards tray and _handAnimation for tutorial hints. The gift
 * box fades through an Animator. While the prize tray is open, a touch hook reports the next
 * outside touch as ScreenTouched.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using ContentSystem.Scenes;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Operations;
using Monosyne.Scene.V3.Widgets;
using SF.Common;
using SF.Common.UI;
using SF.Common.View.Customization;
using SF.Core;
using BRITEVEX.Contracts.Common;
using BRITEVEX.Dashes.Common.View;
using BRITEVEX.Localization.Api;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Shared;

namespace BRITEVEX.Dashes.RegularChallenges.View.Arena
{
    /// <summary>
    /// View for <see cref="DashesRegularChallengesArenaPresenter"/>.
    /// Class that represents visual state and view logic of dashes main screen.
    /// Shows list of challenges and allows to see details about each one.
    /// Important notice: this class doesn't handle any changes in application state.
    /// </summary>
    [SceneResource(@"Dashes/Arena/sceneDashesPanel.object", ScreenConstructor.Override, SceneVersion.v4)]
    public class DashesRegularChallengeArenaView : DashesViewBase, IDashesRegularChallengeArenaView
    {
        /// <summary>
        /// Length of each gift box fade, used by both HideGiftBox and ShowGiftBox.
        /// </summary>
        private const float StateChangeDurationMs = 200f;
        private readonly ITouchHookBuilder _touchHookBuilder;
        private readonly Animator _animator;
        /// <summary>
        /// Stays null until ShowRewards runs with closing enabled. RemoveTouchHook checks it for
        /// that reason.
        /// </summary>
        private ITouchHook _touchHook;

        #region Events
        /// <summary> Occurs when collect button is pressed </summary>
        public event Action Collect = () => { };

        /// <summary> Occurs when user clicked on prize tray. </summary>
        public event Action RewardsClicked = () => { };

        /// <summary> Occurs when user touched screen. </summary>
        public event Action ScreenTouched = () => { };
        #endregion Events

        #region Controls
        public ControlNode _containerDashesPanel;
        public ControlNode _containerDashes;
        public BitmapTextNode _missionTimerTxt;
        public ControlNode _prizeTray;
        public ControlNode _handAnimation;
        public ContainerNode _timerDashes;
        public ContainerNode _progressContainer;
        public BitmapTextNode _headerTxt;
        public MultilineBitmapTextNode _headerCompletedTxt;
        public WidgetNode _giftBox;
        public BitmapTextNode _headerFuntasticTxt;
        public ContainerNode _texts;
        public BitmapTextNode _missionLimitTxt;
        public MultilineBitmapTextNode _missionTxt;
        public ButtonNode _collectRewardBtn;
        public ContainerNode _rewardsHolder;
        public BitmapTextNode _daysSpaceHoursTemplate_Shortened;
        public BitmapTextNode _daysTemplate_Shortened;
        public BitmapTextNode _timerDashesTxt;
        public MultilineBitmapTextNode _missionInactiveDashTxt;
        public BitmapTextNode _percentageTxt;
        public ProgressBarNode _progress;
        public MultilineBitmapTextNode _allCompletedTxt;
        public MultilineBitmapTextNode _transitionBetweenSeasonsTxt;
        public ContainerNode _gift_dynamic;
        public SpriteNode _gift_default;
        public BitmapTextNode _spinsLeft_many;
        public BitmapTextNode _spinsLeft_few;
        public BitmapTextNode _spinsLeft_two;
        public BitmapTextNode _spinsLeft_one;
        public BitmapTextNode _spinsLeft_zero;
        public BitmapTextNode _spinsLeft_other;
        public BitmapTextNode _collectrewardsBtnTxt;
        public ContainerNode _bgProgress;
        #endregion

        /// <summary>
        /// The body uses _collectRewardBtn and _giftBox at once, so those controls must already be
        /// resolved when it runs. Each event is initialised to an empty lambda, so raising one
        /// never needs a null check.
        /// </summary>
        public DashesRegularChallengeArenaView(ContainerNode rootNode, IHierarchicContentManager contentManager, ITouchHookBuilder touchHookBuilder)
            : base(rootNode, contentManager)
        {
            _touchHookBuilder = touchHookBuilder;
            // Fades are stepped by the base view's FramePulse, so they only progress while that
            // pulse fires.
            _animator = new Animator(FramePulse);
            _collectRewardBtn.Clicked += () => Collect();
            _giftBox.TouchEvent += OnRewardTouch;
        }

        public ContainerNode RewardsContainer => _rewardsHolder;

        public ContainerNode SpinsLeftTexts => _texts;

        /// <summary>
        /// Returns the raw text of the template node in the timer container, so callers can format
        /// time in the scene's own pattern.
        /// </summary>
        public string DaysTemplate => _daysTemplate_Shortened.TextRenderer.Text;

        public void SetTime(string timeString)
        {
            _timerDashesTxt.TextRenderer.Text = timeString;
        }

        public void SetChallengesCount(string count)
        {
            _missionTimerTxt.TextRenderer.Text = count;
        }

        /// <summary>
        /// Each SwitchTo method maps one presenter state to one _containerDashes event. Active,
        /// finished, all completed, expired and empty become activeDash, completedDash,
        /// allDashesCompleted, transitionBetweenSeasons and inactiveDash.
        /// </summary>
        public void SwitchToActiveState()
        {
            ContainerDashes_ActiveDash();
        }

        public void SwitchToFinishedState()
        {
            ContainerDashes_CompletedDash();
        }

        public void SwitchToAllCompletedState()
        {
            ContainerDashes_AllDashesCompleted();
        }

        public void SwitchToExpiredState()
        {
            ContainerDashes_TransitionBetweenSeasons();
        }

        /// <summary>
        /// Resets the hand to its default state first, then waits on the progress bar hint. The
        /// returned task finishes when the state machine call does.
        /// </summary>
        public Task ShowTutorialStepOne()
        {
            HandAnimation_DefaultHandAnimation();
            return _handAnimation.PostStateMachineEventAsync("firstTimeHandAnimationProgressBar");
        }

        /// <summary>
        /// Unlike step one, both events are posted without waiting, one straight after the other.
        /// The rewards hint is applied on top of the reset.
        /// </summary>
        public void ShowTutorialStepTwo()
        {
            HandAnimation_DefaultHandAnimation();
            HandAnimation_FirstTimeHandAnimationRewards();
        }

        public void SetCustomGiftBox(Stream stream)
        {
            // Hands the stream and both gift nodes to HandleCustomImage: the default sprite and
            // the container for a loaded image. Which one stays visible depends on that helper.
            stream.HandleCustomImage(_gift_default, _gift_dynamic);
        }

        public void HideGiftBox()
        {
            // Steps the gift box alpha from 0xff down to 0x00 over StateChangeDurationMs.
            // ShowGiftBox runs the same fade in reverse, and neither call stops a fade already
            // running.
            _animator.LinearInterpolation(
                StateChangeDurationMs,
                0xff,
                0x00,
                (opacity) =>
                {
                    // The cast narrows the value to the byte alpha channel of the node's
                    // transform.
                    _giftBox.TransformModel.ColorA = (byte)opacity;
                });
        }

        public void ShowGiftBox()
        {
            _animator.LinearInterpolation(
                StateChangeDurationMs,
                0x00,
                0xff,
                (opacity) =>
                {
                    _giftBox.TransformModel.ColorA = (byte)opacity;
                });
        }

        public void SwitchToEmptyState()
        {
            ContainerDashes_InactiveDash();
        }

        public void ShowTimer()
        {
            _timerDashes.Hidden = false;
        }

        public void HideTimer()
        {
            _timerDashes.Hidden = true;
        }

        public void HideChallengesCount()
        {
            _missionTimerTxt.Hidden = true;
        }

        public void ShowChallengesCount()
        {
            _missionTimerTxt.Hidden = false;
        }

        public void SetProgress(float progress, float target)
        {
            // Passes 0 as the first value and progress and target unchanged. No clamping or ratio
            // is computed here, so any scaling is left to the progress bar node.
            _progress.Numeric.SetValues(0, progress, target);
        }

        public void SetProgressText(string progressText)
        {
            _percentageTxt.TextRenderer.Text = progressText;
        }

        public void SetChallengeDescription(string description)
        {
            _missionTxt.TextRenderer.Text = description;
        }

        public void ShowLimit()
        {
            _missionLimitTxt.Hidden = false;
        }

        public void HideLimit()
        {
            _missionLimitTxt.Hidden = true;
        }

        public void SetLimitText(string spinsLimitText)
        {
            // Writes through TextLineRenderer, not TextRenderer as the other text setters do.
            _missionLimitTxt.TextLineRenderer.Text = spinsLimitText;
        }

        /// <summary>
        /// The touch hook is created only after the show animation has been awaited, so a touch
        /// during the animation is not taken as a close request. With withAbilityToClose false, no
        /// hook is made and ScreenTouched will not fire for this opening. Being async void, the
        /// method returns to the caller at the first await.
        /// </summary>
        public async void ShowRewards(bool withAbilityToClose = true)
        {
            await _prizeTray.PostStateMachineEventAsync("showPrizeTray");
            if (withAbilityToClose)
            {
                CreateTouchHook();
            }
        }

        /// <summary>
        /// Posts the same hidePrizeTray event as PrizeTray_HidePrizeTray but returns the task, so
        /// the presenter can wait for the tray to finish closing.
        /// </summary>
        public Task HideRewards()
        {
            return _prizeTray.PostStateMachineEventAsync("hidePrizeTray");
        }

        /// <summary>
        /// EnableRewards and DisableRewards only switch the tray between its idle and empty states.
        /// They do not touch the hook or the events.
        /// </summary>
        public void EnableRewards()
        {
            PrizeTray_IdlePrizeTray();
        }

        public void DisableRewards()
        {
            PrizeTray_EmptyPrizeTray();
        }

        /// <summary>
        /// Only the managed branch releases the touch hook and the gift box touch subscription. The
        /// base class disposes last, after this view's own cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                RemoveTouchHook();

                _giftBox.TouchEvent -= OnRewardTouch;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Only the release (UpEvent) raises RewardsClicked, so a single tap produces one click
        /// rather than one per touch phase.
        /// </summary>
        private void OnRewardTouch(WidgetNode node, AbstractTouchEvent e)
        {
            if (e is UpEvent)
            {
                RewardsClicked();
            }
        }
        /// <summary>
        /// Names the hook after this view type and registers the gift box with ButtonPress
        /// exclusivity. Its Canceled event is what signals a touch elsewhere on screen.
        /// </summary>
        private void CreateTouchHook()
        {
            _touchHook = _touchHookBuilder.Build(nameof(DashesRegularChallengeArenaView));
            _touchHook.Add(ExclusivityState.ButtonPress, _giftBox);
            _touchHook.Canceled += OnTouchHookCancelled;
        }

        /// <summary>
        /// Unsubscribes itself before raising ScreenTouched, so one hook reports at most one screen
        /// touch. Another ShowRewards call is needed for the next touch.
        /// </summary>
        private void OnTouchHookCancelled()
        {
            _touchHook.Canceled -= OnTouchHookCancelled;

            ScreenTouched();
        }

        /// <summary>
        /// Detaches the handler before calling Remove, so removing the hook cannot raise
        /// ScreenTouched. The field is not cleared, so a later call runs on the same hook again.
        /// </summary>
        private void RemoveTouchHook()
        {
            if (_touchHook != null)
            {
                _touchHook.Canceled -= OnTouchHookCancelled;
                _touchHook.Remove();
            }
        }

        #region StateMachines

        /// <summary>
        /// Each method in this region posts one fixed event name to one node's state machine and
        /// does not wait for it. The names must match the states defined in the scene file.
        /// </summary>
        public void ContainerDashes_InactiveDash()
        {
            _containerDashes.PostStateMachineEvent("inactiveDash");
        }

        public void ContainerDashes_ActiveDash()
        {
            _containerDashes.PostStateMachineEvent("activeDash");
        }

        public void ContainerDashes_CompletedDash()
        {
            _containerDashes.PostStateMachineEvent("completedDash");
        }

        public void ContainerDashes_AllDashesCompleted()
        {
            _containerDashes.PostStateMachineEvent("allDashesCompleted");
        }

        public void ContainerDashes_TransitionBetweenSeasons()
        {
            _containerDashes.PostStateMachineEvent("transitionBetweenSeasons");
        }

        /// <summary>
        /// The collect button events are public but not called inside this class.
        /// </summary>
        public void CollectRewardBtn_NoSoundHover()
        {
            _collectRewardBtn.PostStateMachineEvent("noSoundHover");
        }

        public void CollectRewardBtn_YesSoundHover()
        {
            _collectRewardBtn.PostStateMachineEvent("yesSoundHover");
        }

        public void CollectRewardBtn_Up()
        {
            _collectRewardBtn.PostStateMachineEvent("up");
        }

        public void PrizeTray_EmptyPrizeTray()
        {
            _prizeTray.PostStateMachineEvent("emptyPrizeTray");
        }

        /// <summary>
        /// Posts the same event ShowRewards awaits, but without waiting or creating a touch hook,
        /// so a tray opened this way cannot be closed by an outside touch.
        /// </summary>
        public void PrizeTray_ShowPrizeTray()
        {
            _prizeTray.PostStateMachineEvent("showPrizeTray");
        }

        public void PrizeTray_IdlePrizeTray()
        {
            _prizeTray.PostStateMachineEvent("idlePrizeTray");
        }

        public void PrizeTray_HidePrizeTray()
        {
            _prizeTray.PostStateMachineEvent("hidePrizeTray");
        }

        public void HandAnimation_DefaultHandAnimation()
        {
            _handAnimation.PostStateMachineEvent("defaultHandAnimation");
        }

        /// <summary>
        /// Posts the same event that ShowTutorialStepOne awaits, but here the default reset is left
        /// to the caller.
        /// </summary>
        public void HandAnimation_FirstTimeHandAnimationProgressBar()
        {
            _handAnimation.PostStateMachineEvent("firstTimeHandAnimationProgressBar");
        }

        public void HandAnimation_FirstTimeHandAnimationRewards()
        {
            _handAnimation.PostStateMachineEvent("firstTimeHandAnimationRewards");
        }

        #endregion
        #region InitializeComponents

        /// <summary>
        /// Lookups go from outer to inner containers: containerDashesPanel first, then
        /// containerDashes, prizeTray, timerDashes, progressContainer, giftBox, texts and the
        /// button. Each parent must therefore be assigned before the lines that search inside it.
        /// Moving a line above the line that resolves its parent would search a null node.
        /// </summary>
        protected override void InitializeComponents()
        {
            _containerDashesPanel = _sceneObject.FindById<ControlNode>("containerDashesPanel");
            _containerDashes = _containerDashesPanel.FindById<ControlNode>("containerDashes");
            _missionTimerTxt = _containerDashesPanel.FindById<BitmapTextNode>("missionTimerTxt");
            _prizeTray = _containerDashesPanel.FindById<ControlNode>("prizeTray");
            _handAnimation = _containerDashesPanel.FindById<ControlNode>("handAnimation");
            _timerDashes = _containerDashesPanel.FindById<ContainerNode>("timerDashes");
            _progressContainer = _containerDashes.FindById<ContainerNode>("progressContainer");
            _headerTxt = _containerDashes.FindById<BitmapTextNode>("headerTxt");
            _headerCompletedTxt = _containerDashes.FindById<MultilineBitmapTextNode>("headerCompletedTxt");
            _giftBox = _containerDashes.FindById<WidgetNode>("giftBox");
            _headerFuntasticTxt = _containerDashes.FindById<BitmapTextNode>("headerFuntasticTxt");
            _texts = _containerDashes.FindById<ContainerNode>("texts");
            _missionLimitTxt = _containerDashes.FindById<BitmapTextNode>("missionLimitTxt");
            _missionTxt = _containerDashes.FindById<MultilineBitmapTextNode>("missionTxt");
            _collectRewardBtn = _containerDashes.FindById<ButtonNode>("collectRewardBtn");
            _rewardsHolder = _prizeTray.FindById<ContainerNode>("rewardsHolder");
            _daysSpaceHoursTemplate_Shortened = _timerDashes.FindById<BitmapTextNode>("daysSpaceHoursTemplate_Shortened");
            _daysTemplate_Shortened = _timerDashes.FindById<BitmapTextNode>("daysTemplate_Shortened");
            _timerDashesTxt = _timerDashes.FindById<BitmapTextNode>("timerDashesTxt");
            _missionInactiveDashTxt = _progressContainer.FindById<MultilineBitmapTextNode>("missionInactiveDashTxt");
            _percentageTxt = _progressContainer.FindById<BitmapTextNode>("percentageTxt");
            // The bar is found by the capitalised id "Progress", and its background by
            // "BgProgress" inside it.
            _progress = _progressContainer.FindById<ProgressBarNode>("Progress");
            _allCompletedTxt = _progressContainer.FindById<MultilineBitmapTextNode>("allCompletedTxt");
            _transitionBetweenSeasonsTxt = _progressContainer.FindById<MultilineBitmapTextNode>("transitionBetweenSeasonsTxt");
            _gift_dynamic = _giftBox.FindById<ContainerNode>("gift_dynamic");
            _gift_default = _giftBox.FindById<SpriteNode>("gift_default");
            _spinsLeft_many = _texts.FindById<BitmapTextNode>("spinsLeft_many");
            _spinsLeft_few = _texts.FindById<BitmapTextNode>("spinsLeft_few");
            _spinsLeft_two = _texts.FindById<BitmapTextNode>("spinsLeft_two");
            _spinsLeft_one = _texts.FindById<BitmapTextNode>("spinsLeft_one");
            _spinsLeft_zero = _texts.FindById<BitmapTextNode>("spinsLeft_zero");
            _spinsLeft_other = _texts.FindById<BitmapTextNode>("spinsLeft_other");
            _collectrewardsBtnTxt = _collectRewardBtn.FindById<BitmapTextNode>("collectrewardsBtnTxt");
            _bgProgress = _progress.FindById<ContainerNode>("BgProgress");

            // The base initialisation runs after all fields are set, so the base view can rely on
            // them.
            base.InitializeComponents();
        }

        /// <summary>
        /// The six spinsLeft nodes hold the plural forms many, few, two, one, zero and other,
        /// matching the CLDR plural categories. They let a caller pick the text for a count in the
        /// current language. Each property reads the node's visual text at the time of the call.
        /// </summary>
        public string SpinsLeftManyText => _spinsLeft_many.GetVisualText();

        public string SpinsLeftFewText => _spinsLeft_few.GetVisualText();

        public string SpinsLeftTwoText => _spinsLeft_two.GetVisualText();

        public string SpinsLeftOneText => _spinsLeft_one.GetVisualText();

        public string SpinsLeftZeroText => _spinsLeft_zero.GetVisualText();

        public string SpinsLeftOtherText => _spinsLeft_other.GetVisualText();

        #endregion
    }
}
