/*
 * Presents the super challenge panel of the dashes arena by posting named state machine events to
 * scene nodes and writing text and progress values into them. Node fields are resolved by id in
 * InitializeComponents, and the constructor then wires the collect button and gift box touches
 * into the Collect and RewardsClicked events. ShowRewards plays the prize tray animation and, when
 * closing is allowed, afterwards installs a touch hook whose cancellation is reported once as
 * ScreenTouched. Dispose removes that hook and the gift box handler.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using ContentSystem.Scenes;
using Monosyne.Components;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common;
using SF.Common.UI;
using SF.Common.UI.Controls.V3.Factory;
using SF.Common.View.Customization;
using BRITEVEX.Contracts.Common;
using BRITEVEX.Dashes.Common.View;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Dashes.SuperChallenges.View;

/// <summary>
/// Binds the view to this V3 scene file; every id looked up in InitializeComponents and every state
/// machine event name posted below must exist in it.
/// </summary>
[SceneResource("Dashes/Arena/sceneSuperDashPanel.object", ScreenConstructor.ContentControl, SceneVersion.V3)]
public class DashesSuperChallengeArenaView: DashesViewBase, IDashesSuperChallengeArenaView, IPresenterView
{
  /// <summary>
  /// Length of the gift box fade in milliseconds, used for both fading in and fading out.
  /// </summary>
  private const float StateChangeDurationMs = 200f;

  private readonly ITouchHookBuilder _touchHookBuilder;
  private readonly IAnimator _animator;
  
  /// <summary>
  /// Set only by CreateTouchHook, so it stays null until rewards are shown with closing allowed.
  /// </summary>
  private ITouchHook _touchHook;

  #region Events

  /// <summary>
  /// Events start with empty handlers so they can be raised without a null check when nobody has
  /// subscribed.
  /// </summary>
  public event Action Collect = () => { };
  public event Action RewardsClicked = () => { };
  public event Action ScreenTouched = () => { };

  #endregion
  
  #region Constructor

  public DashesSuperChallengeArenaView(ContainerNode rootNode, Monosyne.Content.IHierarchicContentManager contentManager, ITouchHookBuilder touchHookBuilder, 
    SF.Common.UI.Controls.V3.Factory.IAnimatorFactory animatorFactory) 
    : base(rootNode, contentManager)
  {
    _touchHookBuilder = touchHookBuilder;
    _animator = animatorFactory.Create(FramePulse);
    // Relies on InitializeComponents having already assigned the button and gift box nodes; the
    // gift box handler is removed again in Dispose.
    _collectRewardBtn.Clicked += () => Collect();
    _giftBox.TouchEvent += OnRewardTouch;
  }

  #endregion
  
  public ContainerNode RewardsContainer => _rewardsHolder;
  /// <summary>
  /// Both timer templates come from the current text of scene nodes, not from code.
  /// </summary>
  public string DaysTemplate => _daysTemplate_Shortened.TextRenderer.Text;
  public string DaysAndHoursTemplate => _daysSpaceHoursTemplate_Shortened.TextRenderer.Text;

  #region IDashesSuperChallengeArenaView implementation

  public void SetTime(string timeString)
  {
    _timerSuperDashTxt.TextRenderer.Text = timeString;
  }

  public void SwitchToActiveState()
  {
    ContainerSuperDash_ActiveSuperDash();
  }
  
  public void SwitchToFinishedState()
  {
    ContainerSuperDash_CompletedSuperDash();
  }
  
  public void SwitchToEmptyState()
  {
    ContainerSuperDash_InactiveSuperDash();
  }

  /// <summary>
  /// Resets the hand to its default state before the progress bar hint; the returned task completes
  /// with the async event post, whereas step two posts its events without waiting.
  /// </summary>
  public Task ShowTutorialStepOne()
  {
    HandAnimation_DefaultHandAnimation();
    return _handAnimation.PostStateMachineEventAsync("firstTimeHandAnimationProgressBar");
  }

  public void ShowTutorialStepTwo()
  {
    HandAnimation_DefaultHandAnimation();
    HandAnimation_FirstTimeHandAnimationRewards();
  }
  
  public void SetCustomGiftBox(Stream stream)
  {
    stream.HandleCustomImage(_gift_default, _gift_dynamic);
  }
  
  public void HideGiftBox()
  {
    // Fades alpha from 255 to 0 over 200 ms, casting each interpolated value to a byte;
    // ShowGiftBox runs the same curve in reverse.
    _animator.LinearInterpolation(StateChangeDurationMs, Byte.MaxValue, 0, opacity => _giftBox.TransformModel.ColorA = (byte)opacity);
  }
  
  public void ShowGiftBox()
  {
    _animator.LinearInterpolation(StateChangeDurationMs, 0, Byte.MaxValue, opacity => _giftBox.TransformModel.ColorA = (byte)opacity);
  }

  public void ShowTimer()
  {
    _timerSuperDash.Visible = true;
  }
  
  public void HideTimer()
  {
    _timerSuperDash.Visible = false;
  }

  public void SetProgress(float progress, float target)
  {
    _progress.Numeric.SetValues(0, progress, target);
  }

  public void SetProgressText(string progressText)
  {
    _percentageTxt.TextRenderer.Text = progressText;
  }
  
  public void SetChallengeDescription(string description)
  {
    _missionSuperDashTxt.TextRenderer.Text = description;
  }

  /// <summary>
  /// Being async void, this cannot be awaited by callers; the touch hook is created only after the
  /// show animation task completes, so touches during the animation are not seen by it.
  /// </summary>
  async public void ShowRewards(bool withAbilityToClose = true)
  {
    await _prizeTraySuperDash.PostStateMachineEventAsync("showPrizeTray");
    if (withAbilityToClose)
    {
      CreateTouchHook();
    }
  }

  /// <summary>
  /// Unlike ShowRewards, this returns the animation task and leaves any existing touch hook in
  /// place.
  /// </summary>
  public Task HideRewards()
  {
    return _prizeTraySuperDash.PostStateMachineEventAsync("hidePrizeTray");
  }
  
  /// <summary>
  /// Enable and Disable only switch the tray between its idle and empty states, separately from the
  /// show and hide animations.
  /// </summary>
  public void EnableRewards()
  {
    PrizeTraySuperDash_IdlePrizeTray();
  }

  public void DisableRewards()
  {
    PrizeTraySuperDash_EmptyPrizeTray();
  }

  #endregion IDashesSuperChallengeArenaView implementation

  /// <summary>
  /// Managed cleanup runs only when disposing is true, before delegating to the base class.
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

  private void OnRewardTouch(WidgetNode node, AbstractTouchEvent e)
  {
    // Only the release of a touch raises RewardsClicked, so one tap fires it once rather than on
    // every touch phase.
    if (e is UpEvent)
    {
      RewardsClicked();
    }
  }

  private void CreateTouchHook()
  {
    // Registers the gift box with the hook under TouchLogic exclusivity and listens for Canceled,
    // which the view turns into ScreenTouched.
    _touchHook = _touchHookBuilder.Build(nameof(DashesSuperChallengeArenaView), null);
    _touchHook.Add(ExclusivityState.TouchLogic, _giftBox);
    _touchHook.Canceled += OnTouchHookCancelled;
  }

  private void OnTouchHookCancelled()
  {
    // Unsubscribing first makes ScreenTouched fire at most once per hook; the hook itself is only
    // removed later, by Dispose.
    _touchHook.Canceled -= OnTouchHookCancelled;
    ScreenTouched();
  }

  private void RemoveTouchHook()
  {
    // Null when rewards were never shown with closing allowed; detaching the handler again covers
    // the case where Canceled never fired.
    if (_touchHook != null)
    {
      _touchHook.Canceled -= OnTouchHookCancelled;
      _touchHook.Remove();
    }
  }

  #region 
  /// <summary>
  /// Each wrapper below posts one named event to a single control node; the names must match the
  /// state machine defined in the scene.
  /// </summary>
  public void ContainerSuperDash_InactiveSuperDash()
  {
    _containerSuperDash.PostStateMachineEvent("inactiveSuperDash");
  }
  public void ContainerSuperDash_ActiveSuperDash()
  {
    _containerSuperDash.PostStateMachineEvent("activeSuperDash");
  }
  public void ContainerSuperDash_CompletedSuperDash()
  {
    _containerSuperDash.PostStateMachineEvent("completedSuperDash");
  }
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
  public void PrizeTraySuperDash_EmptyPrizeTray()
  {
    _prizeTraySuperDash.PostStateMachineEvent("emptyPrizeTray");
  }
  public void PrizeTraySuperDash_ShowPrizeTray()
  {
    _prizeTraySuperDash.PostStateMachineEvent("showPrizeTray");
  }
  public void PrizeTraySuperDash_IdlePrizeTray()
  {
    _prizeTraySuperDash.PostStateMachineEvent("idlePrizeTray");
  }
  public void PrizeTraySuperDash_HidePrizeTray()
  {
    _prizeTraySuperDash.PostStateMachineEvent("hidePrizeTray");
  }
  public void HandAnimation_DefaultHandAnimation()
  {
    _handAnimation.PostStateMachineEvent("defaultHandAnimation");
  }
  public void HandAnimation_FirstTimeHandAnimationProgressBar()
  {
    _handAnimation.PostStateMachineEvent("firstTimeHandAnimationProgressBar");
  }
  public void HandAnimation_FirstTimeHandAnimationRewards()
  {
    _handAnimation.PostStateMachineEvent("firstTimeHandAnimationRewards");
  }
  /// <summary>
  /// These public node fields are assigned by InitializeComponents and stay null until it runs.
  /// </summary>
  public ControlNode _containerSuperDashPanel;
  public ControlNode _containerSuperDash;
  public ControlNode _prizeTraySuperDash;
  public ControlNode _handAnimation;
  public ContainerNode _timerSuperDash;
  public ContainerNode _progressContainer;
  public WidgetNode _giftBox;
  public MultilineBitmapTextNode _missionSuperDashTxt;
  public ButtonNode _collectRewardBtn;
  public ContainerNode _rewardsHolder;
  public BitmapTextNode _daysSpaceHoursTemplate_Shortened;
  public BitmapTextNode _daysTemplate_Shortened;
  public BitmapTextNode _timerSuperDashTxt;
  public MultilineBitmapTextNode _inactiveSuperDashTxt;
  public BitmapTextNode _percentageTxt;
  public ProgressBarNode _progress;
  public ContainerNode _gift_dynamic;
  public SpriteNode _gift_default;
  public BitmapTextNode _collectrewardsBtnTxt;
  public ContainerNode _bgProgress;


  protected override void InitializeComponents()
  {
    // Each node is looked up under its parent, so the scene hierarchy must nest these ids the same
    // way; base initialisation runs only after all fields are set.
    _containerSuperDashPanel = _sceneObject.FindById<ControlNode>("containerSuperDashPanel");
    _containerSuperDash = _containerSuperDashPanel.FindById<ControlNode>("containerSuperDash");
    _prizeTraySuperDash = _containerSuperDashPanel.FindById<ControlNode>("prizeTraySuperDash");
    _handAnimation = _containerSuperDashPanel.FindById<ControlNode>("handAnimation");
    _timerSuperDash = _containerSuperDashPanel.FindById<ContainerNode>("timerSuperDash");
    _progressContainer = _containerSuperDash.FindById<ContainerNode>("progressContainer");
    _giftBox = _containerSuperDash.FindById<WidgetNode>("giftBox");
    _missionSuperDashTxt = _containerSuperDash.FindById<MultilineBitmapTextNode>("missionSuperDashTxt");
    _collectRewardBtn = _containerSuperDash.FindById<ButtonNode>("collectRewardBtn");
    _rewardsHolder = _prizeTraySuperDash.FindById<ContainerNode>("rewardsHolder");
    _daysSpaceHoursTemplate_Shortened = _timerSuperDash.FindById<BitmapTextNode>("daysSpaceHoursTemplate_Shortened");
    _daysTemplate_Shortened = _timerSuperDash.FindById<BitmapTextNode>("daysTemplate_Shortened");
    _timerSuperDashTxt = _timerSuperDash.FindById<BitmapTextNode>("timerSuperDashTxt");
    _inactiveSuperDashTxt = _progressContainer.FindById<MultilineBitmapTextNode>("inactiveSuperDashTxt");
    _percentageTxt = _progressContainer.FindById<BitmapTextNode>("percentageTxt");
    _progress = _progressContainer.FindById<ProgressBarNode>("Progress");
    _gift_dynamic = _giftBox.FindById<ContainerNode>("gift_dynamic");
    _gift_default = _giftBox.FindById<SpriteNode>("gift_default");
    _collectrewardsBtnTxt = _collectRewardBtn.FindById<BitmapTextNode>("collectrewardsBtnTxt");
    _bgProgress = _progress.FindById<ContainerNode>("BgProgress");

    base.InitializeComponents();
  }
  #endregion
}
