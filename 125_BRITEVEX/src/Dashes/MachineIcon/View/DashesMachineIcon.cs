/*
 * Wraps the daily-challenges indication scene named in SceneResource and exposes it to presenters
 * through four view interfaces. InitializeComponents resolves each named node from its parent
 * node. That means each lookup below the icon button, tooltip, gift container, text container,
 * color or gift node needs its parent to be found first. The constructor body then attaches touch
 * handlers to the button and tooltip nodes, which turn an up-event into IconClicked or
 * TooltipClicked. Most high-level methods do not change visuals directly. Instead they post named
 * events to one or two nodes' state machines, and the scene decides what is shown.
 */
using System;
using ContentSystem.Scenes;
using JetBrains.Annotations;
using Monosyne;
using Monosyne.Content;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using SF.Common.Utils;
using BRITEVEX.Dashes.Common.View;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Dashes.MachineIcon.View
{
    [SceneResource("Dashes/MachineIcon/sceneDailyChallengesIndication.object", ScreenConstructor.RootNodeAndContentManager, SceneVersion.V3)]
    public class DashesMachineIcon : DashesViewBase, IDashesMachineIcon, IDashesMachineIconProgress, IPresenterView, IDashesMissionTooltip
    {
        /// <summary>
        /// Ids of the TxtContainer children. ShowTextNode takes one of these and hides every
        /// sibling whose Id differs, so the values must match the scene's node ids.
        /// </summary>
        public const string ClaimTextNode = "claimTxt";
        public const string SpinTextNode = "spinTxt";
        public const string SpinLimitTextNode = "spinLimitTxt";
        public const string DoneTextNode = "doneTxt";

        /// <summary>
        /// Starts with an empty handler, so raising it needs no null check and works with no
        /// subscriber.
        /// </summary>
        public event Action IconClicked = () => { };

        /// <summary>
        /// Passes the raw touch event on, so a subscriber can accept it.
        /// </summary>
        public event Action<AbstractTouchEvent> TooltipClicked = a => { };
        
        /// <summary>
        /// These public fields are assigned by InitializeComponents from scene lookups.
        /// UsedImplicitly tells JetBrains tooling not to report them as unused.
        /// </summary>
        [UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
        public WidgetNode _iconBtn;

        [UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
        public WidgetNode _tooltip_daily_dash;

        [UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
        public ControlNode _containerTooltipExtraSpins;

        [UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
        public ControlNode _giftContainer;

        [UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
        public ContainerNode _txtContainer;

        [UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
        public ProgressBarNode _progress;

        [UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
        public BitmapTextNode _description;

        [UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
        public ControlNode _color;

        [UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
        public ControlNode _gift;

        [UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
        public BitmapTextNode _claimTxt;

        [UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
        public BitmapTextNode _spinTxt;

        [UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
        public BitmapTextNode _spinLimitTxt;

        [UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
        public BitmapTextNode _doneTxt;

        [UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
        public BitmapTextNode _headerDailyDash;

        [UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
        public BitmapTextNode _headerSuperDash;

        [UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
        public SpriteNode _giftIconDefault;

        [UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
        public ContainerNode _giftIconDynamic;

        public DashesMachineIcon(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(rootNode, contentManager)
        {
            _iconBtn.TouchEvent += OnIconTouchEvent;
            _tooltip_daily_dash.TouchEvent += OnTooltipTouchEvent;
        }

        /// <summary>
        /// Converts the extra-spins container's local position to world coordinates. The main
        /// presenter passes this as the anchor to its extend-spins tooltip task.
        /// </summary>
        public Vector2D TooltipPosition => CalculateLocalToWorld(_containerTooltipExtraSpins.TransformModel.Position);

        /// <summary>
        /// Custom icon images are attached here, under the gift node. They become visible when the
        /// gift state machine receives giftDynamic.
        /// </summary>
        public ContainerNode IconContainer => _giftIconDynamic;

        /// <summary>
        /// Truncates the bar's float value, so 42.7 reads as 42.
        /// </summary>
        public int CurrentProgress => (int) _progress.Numeric.Value;

        public void SetProgress(int percentage)
        {
            // The progress presenter calls this repeatedly while animating, and once directly for
            // the static state.
            _progress.Numeric.SetValues(0f, percentage, 101f);
        }

        /// <summary>
        /// Each of the first three Switch methods drives two state machines together, the icon
        /// button and the gift container, so the button look and gift animation stay in step.
        /// SwitchAllCompletedState changes only the button.
        /// </summary>
        public void SwitchStaticState()
        {
            IconBtn_Static();
            GiftContainer_ShowGiftStatic();
        }

        public void SwitchCompletedState()
        {
            IconBtn_Completed();
            GiftContainer_ShowGiftClaim();
        }

        public void SwitchActiveState()
        {
            IconBtn_InProgress();
            GiftContainer_ShowGiftAnim();
        }

        public void SwitchAllCompletedState()
        {
            IconBtn_AllCompleted();
        }

        public void SetSpinLimit(string spinLimit)
        {
            _spinLimitTxt.TextRenderer.Text = spinLimit;
        }

        /// <summary>
        /// When id matches a child's Id, exactly that child stays visible. An id that matches no
        /// child hides them all.
        /// </summary>
        public void ShowTextNode(string id)
        {
            _txtContainer.Children.Each(c => c.Hidden = c.Id != id);
        }

        public void WithRegularGiftImage()
        {
            Gift_GiftDefault();
        }

        public void WithCustomImage()
        {
            Gift_GiftDynamic();
        }

        public void WithSuperGiftImage()
        {
            Gift_GiftSuperDefault();
        }

        /// <summary>
        /// Only the up phase of a touch counts as a click, so other touch events raise nothing.
        /// </summary>
        private void OnIconTouchEvent(WidgetNode node, AbstractTouchEvent e)
        {
            if (e is UpEvent)
            {
                IconClicked();
            }
        }

        private void OnTooltipTouchEvent(WidgetNode node, AbstractTouchEvent e)
        {
            if (e is UpEvent)
            {
                TooltipClicked(e);
            }
        }

        /// <summary>
        /// Handlers are detached only on explicit disposal, before the base disposal runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _iconBtn.TouchEvent -= OnIconTouchEvent;
                _tooltip_daily_dash.TouchEvent -= OnTooltipTouchEvent;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// The tooltip presenter calls this as a reset before every show and on the first recorded
        /// id.
        /// </summary>
        public void DisableMissionTooltip()
        {
            Tooltip_daily_dash_Default();
        }

        public void SetMissionDescription(string description)
        {
            _description.TextRenderer.Text = description;
        }

        public void AsRegularChallenge()
        {
            Color_RegularHeader();
        }

        public void AsSuperChallenge()
        {
            Color_SuperHeader();
        }

        public void ShowMissionTooltip()
        {
            Tooltip_daily_dash_Show();
        }

        public void HideMissionTooltip()
        {
            Tooltip_daily_dash_Hide();
        }

        #region StateMachine Methods -----------------------------------------------------------------

        /// <summary>
        /// Each method in this region posts one literal event name to one node's state machine. The
        /// names must match the states defined in the scene file.
        /// </summary>
        public void IconBtn_Disable()
        {
            _iconBtn.PostStateMachineEvent("disable");
        }

        public void IconBtn_Static()
        {
            _iconBtn.PostStateMachineEvent("static");
        }

        public void IconBtn_InProgress()
        {
            _iconBtn.PostStateMachineEvent("inProgress");
        }

        public void IconBtn_Completed()
        {
            _iconBtn.PostStateMachineEvent("completed");
        }

        public void IconBtn_AllCompleted()
        {
            _iconBtn.PostStateMachineEvent("allCompleted");
        }

        public void IconBtn_Hide()
        {
            _iconBtn.PostStateMachineEvent("hide");
        }

        public void GiftContainer_ShowGiftStatic()
        {
            _giftContainer.PostStateMachineEvent("ShowGiftStatic");
        }

        public void GiftContainer_ShowGiftAnim()
        {
            _giftContainer.PostStateMachineEvent("ShowGiftAnim");
        }

        public void GiftContainer_ShowGiftClaim()
        {
            _giftContainer.PostStateMachineEvent("ShowGiftClaim");
        }

        public void Gift_GiftDefault()
        {
            _gift.PostStateMachineEvent("giftDefault");
        }

        public void Gift_GiftDynamic()
        {
            _gift.PostStateMachineEvent("giftDynamic");
        }

        public void Gift_GiftSuperDefault()
        {
            _gift.PostStateMachineEvent("giftSuperDefault");
        }

        public void Tooltip_daily_dash_Default()
        {
            _tooltip_daily_dash.PostStateMachineEvent("default");
        }

        public void Tooltip_daily_dash_Show()
        {
            _tooltip_daily_dash.PostStateMachineEvent("show");
        }

        public void Tooltip_daily_dash_Hide()
        {
            _tooltip_daily_dash.PostStateMachineEvent("hide");
        }

        public void Color_RegularHeader()
        {
            _color.PostStateMachineEvent("regularHeader");
        }

        public void Color_SuperHeader()
        {
            _color.PostStateMachineEvent("superHeader");
        }

        #endregion -----------------------------------------------------------------

        /// <summary>
        /// Lookups run top-down: the scene root first, then inside the icon button, tooltip, gift
        /// container, text container, color and gift nodes. Reordering these lines would search
        /// inside a field not yet assigned. The base implementation is called last.
        /// </summary>
        protected override void InitializeComponents()
        {
            _iconBtn = _sceneObject.FindById<WidgetNode>("IconBtn");
            _tooltip_daily_dash = _sceneObject.FindById<WidgetNode>("tooltip_daily_dash");
            _containerTooltipExtraSpins = _sceneObject.FindById<ControlNode>("containerTooltipExtraSpins");
            _giftContainer = _iconBtn.FindById<ControlNode>("GiftContainer");
            _txtContainer = _iconBtn.FindById<ContainerNode>("TxtContainer");
            _progress = _iconBtn.FindById<ProgressBarNode>("progress");
            _description = _tooltip_daily_dash.FindById<BitmapTextNode>("description");
            _color = _tooltip_daily_dash.FindById<ControlNode>("color");
            _gift = _giftContainer.FindById<ControlNode>("gift");
            _claimTxt = _txtContainer.FindById<BitmapTextNode>(ClaimTextNode);
            _spinTxt = _txtContainer.FindById<BitmapTextNode>(SpinTextNode);
            _spinLimitTxt = _txtContainer.FindById<BitmapTextNode>(SpinLimitTextNode);
            _doneTxt = _txtContainer.FindById<BitmapTextNode>(DoneTextNode);
            _headerDailyDash = _color.FindById<BitmapTextNode>("headerDailyDash");
            _headerSuperDash = _color.FindById<BitmapTextNode>("headerSuperDash");
            _giftIconDefault = _gift.FindById<SpriteNode>("giftIconDefault");
            _giftIconDynamic = _gift.FindById<ContainerNode>("giftIconDynamic");
            base.InitializeComponents();
        }
    }
}
