/*
 * Drives one item of a horizontally scrolled rewards strip: a milestone with a progress bar, a
 * free reward slot and a premium reward slot, all built from a scene object whose child nodes are
 * looked up by id. The constructor creates four presenters, each bound to this view, and SetData
 * sizes the item from the current milestone and overall state and then hands the model to all
 * four. Visual changes happen only by posting named events to the scene's state machines, grouped
 * into per-slot state methods such as RegularCollected or PremiumLocked. Touches on either reward
 * slot become an IconClicked event carrying the matching reward from CurrentModel.
 */
using System;
using BRITEVEX.DashPoints.API.Model;
using Monosyne;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Content;
using Monosyne.Events;
using SF.Common.UI.Controls.V3;
using SF.Common.UI.ModelView;
using SF.Common.UI.ModelView.V3;
using SF.Common.Utils;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Dashes.Common.View;
using SF.Common.UI;
using TouchEvent = Monosyne.Events.TouchEvent;
using Monosyne.Ext;

namespace BRITEVEX.Dashes.Bar.View.RewardsScroll.ScrollItem
{
    /// <summary>
    /// The attribute ties the class to its scene object file, from which InitializeComponents later
    /// fetches every child node by id.
    /// </summary>
    [SceneResource("Dashes/Arena/sceneDashBarRewards.object", ScreenConstructor.SharedFullRootNode)]
    public class DashesBarScrollItemView : ScrollItemNode, IDataView<DashPointsMilestoneModel>,
        IDashesBarScrollItemRegular, IPresenterView, IDashesBarScrollItemPremium, IDashesBarScrollItemMilestone,
        IDashesBarScrollItemDynamicImages, IDashesBarItemView
    {
        /// <summary>
        /// The four presenters are created once in the constructor and live as long as the view;
        /// SetData is their only entry point from this class.
        /// </summary>
        private readonly DashBarScrollRegularItemPresenter _regularItemPresenter;
        private readonly DashBarScrollPremiumItemPresenter _premiumItemPresenter;
        private readonly DashBarScrollMilestoneItemPresenter _milestoneItemPresenter;
        private readonly DashesBarScrollItemDynamicImagesPresenter _dynamicImagesPresenter;
        /// <summary>
        /// Both events start with an empty handler, so raising them with no subscribers never hits
        /// a null delegate.
        /// </summary>
        public event Action Disposing = () => { };
        /// <summary>
        /// Raised with the free or premium reward of CurrentModel plus this view, so a listener can
        /// tell which item and which slot was tapped.
        /// </summary>
        public event Action<DashPointsRewardModel, DashesBarScrollItemView> IconClicked = (a, b) => { };
        /// <summary>
        /// Starts as DashPointsMilestoneModel.Empty, so a click or unlock animation before the
        /// first SetData reads the Empty model's rewards instead of null.
        /// </summary>
        public DashPointsMilestoneModel CurrentModel = DashPointsMilestoneModel.Empty;
        /// <summary>
        /// Supplies the overall dash points state on each SetData; until WithData replaces it, the
        /// last-milestone check compares against DashPointsStateModel.Empty.LastMilestone.
        /// </summary>
        private Func<DashPointsStateModel> _dashesBarModelFunc = () => DashPointsStateModel.Empty;

        public override void Dispose()
        {
            // Subscribers run before base.Dispose tears the item down, while the view's nodes are
            // still in place.
            Disposing();
            base.Dispose();
        }

        /// <summary>
        /// Expects the base constructor to have loaded the scene object and run
        /// InitializeComponents, since the lines below read _sceneObject and _freemiumRewardItem.
        /// </summary>
        public DashesBarScrollItemView(ContainerNode rootNode, IHierarchicContentManager contentManager,
            IPresenterFactory presenterFactory) : base(rootNode, contentManager)
        {
            // Gives ItemSize a value from the raw scene bounds until the first SetData replaces it
            // with the computed size.
            _scrollItemSize = _sceneObject.BoundingRect.Size();
            // Each presenter receives this view as its view argument; presenters are created in a
            // fixed order but none of them gets data until SetData.
            _regularItemPresenter = presenterFactory.Create<DashBarScrollRegularItemPresenter,
                DashesBarScrollItemView>(this);
            _premiumItemPresenter =
                presenterFactory.Create<DashBarScrollPremiumItemPresenter, DashesBarScrollItemView>(this);
            _milestoneItemPresenter =
                presenterFactory.Create<DashBarScrollMilestoneItemPresenter, DashesBarScrollItemView>(this);
            _dynamicImagesPresenter =
                presenterFactory.Create<DashesBarScrollItemDynamicImagesPresenter, DashesBarScrollItemView>(this);

            // Only the two reward item widgets receive touches, each wrapped so a click fires only
            // on release after a touch that began on it.
            _freemiumRewardItem.TouchEvent += ProcessClickOnlyIfTouchStartedHere(OnRegularCollectClick);
            _premiumRewardItem.TouchEvent += ProcessClickOnlyIfTouchStartedHere(OnPremiumCollectClick);
            // Width and X offset are captured once from the scene bounds and reused by every
            // SetData, so layout never accumulates across rebinding.
            _standardWidth = _sceneObject.BoundingRect.Width;
            _shift = _sceneObject.BoundingRect.X;
        }

        private readonly int _standardWidth;
        private readonly int _shift;
        /// <summary>
        /// Recomputes the item's size and milestone offset for the given model, then forwards the
        /// model to all presenters; the tag argument is not read here.
        /// </summary>
        public void SetData(DashPointsMilestoneModel model, int tag)
        {
            CurrentModel = model;
            // The state function is called on every SetData, so the result reflects the state at
            // bind time, not at WithData time.
            var dashesBarModel = _dashesBarModelFunc();
            // Compared with ==, so whether this matches depends on the equality
            // DashPointsMilestoneModel defines.
            var isLast = dashesBarModel.LastMilestone == model;
            // A milestone with zero points needed is treated as the empty case, which takes
            // precedence over the last-milestone case below.
            var isEmpty = model.PointsNeeded == 0;
            // Picks the width adjustment: +_shift for the empty item, -_shift for the last item, 0
            // otherwise.
            var shiftValue = isEmpty ? _shift : (isLast ? -_shift : 0);
            // Example with width 200 and shift 10: 200 * 0.85 = 170 for a normal item, 180 for an
            // empty one, 160 for the last one; the cast truncates any fraction.
            _scrollItemSize = new Size((int)(_standardWidth * 0.85f) + shiftValue, _sceneObject.BoundingRect.Height);
            // Empty items keep the milestone group at X 0; all others move it left by the scene's
            // X offset.
            _milestone.Parent.TransformModel.PositionX = isEmpty ? 0 : -_shift;
            // The milestone presenter is the only one that also receives the overall state model.
            _regularItemPresenter.SetData(model);
            _premiumItemPresenter.SetData(model);
            _milestoneItemPresenter.SetData(model, dashesBarModel);
            _dynamicImagesPresenter.SetData(model);
        }

        /// <summary>
        /// Read by the scroll container through ItemSize, so changing it only affects layout when
        /// the container next queries the size.
        /// </summary>
        private Size _scrollItemSize;
        public override Size ItemSize => _scrollItemSize;

        /// <summary>
        /// One flag shared by the wrappers on both reward widgets; it records that a press began
        /// and has not yet been cancelled or released.
        /// </summary>
        private bool _isClicked;

        /// <summary>
        /// Builds a touch handler that turns the press, cancel and release sequence into one call
        /// of clickHandler.
        /// </summary>
        private Action<WidgetNode, AbstractTouchEvent> ProcessClickOnlyIfTouchStartedHere(Action clickHandler)
        {
            return (node, e) =>
            {
                switch (e)
                {
                    // A press on the widget arms the flag.
                    case TouchEvent _:
                        _isClicked = true;
                        break;
                    // A cancel, for example when the touch becomes a scroll drag, disarms it so
                    // the release does not count as a click.
                    case CancelTouchEvent _:
                        _isClicked = false;
                        break;
                    // A release fires the handler only if armed, and disarms first so one press
                    // yields at most one click.
                    case UpEvent _:
                        if (_isClicked)
                        {
                            _isClicked = false;
                            clickHandler();
                        }

                        break;
                }

                // Every touch event reaching the widget is accepted, including types not matched
                // by the switch.
                e.Accept();
            };
        }

        /// <summary>
        /// Reads CurrentModel at click time, so the reward sent is from the most recent SetData.
        /// </summary>
        private void OnPremiumCollectClick()
        {
            IconClicked(CurrentModel.PremiumReward, this);
        }

        private void OnRegularCollectClick()
        {
            IconClicked(CurrentModel.FreeReward, this);
        }

        /// <summary>
        /// Returns null if the first entry of Views is not an AbstractNode.
        /// </summary>
        public AbstractNode GetViewNode() => Views[0] as AbstractNode;

        public ControlNode _containerRewardsDashPlusObject;
        public ControlNode _milestone;
        public ControlNode _freemiumReward;
        public ControlNode _premiumReward;
        public ControlNode _milestoneBackgroundState;
        public WidgetNode _freemiumRewardItem;
        public WidgetNode _premiumRewardItem;
        public BitmapTextNode _progressPointTxt;
        public ProgressBarNode _progressBar;
        public ControlNode _freemiumBackgroundStates;
        public ControlNode _freemiumIcon;
        public ControlNode _collectButtonOnFreemiumReward;
        public ControlNode _v_indicationOnFreemiumReward;
        public ControlNode _premiumBackgroundStates;
        public ControlNode _premiumIcon;
        public ControlNode _collectButtonOnPremiumReward;
        public ControlNode _lockStatus;
        public ControlNode _v_indicationOnPremiumReward;
        public ControlNode _collectSound;
        public ContainerNode _freemiumIconItem;
        public WidgetNode _collectFreemiumRewardOnIcon;
        public ContainerNode _premiumIconItem;
        public WidgetNode _collectPremiumRewardOnIcon;
        public BitmapTextNode _collectFreemiumRewardOnIconcollectBtnTxt;
        public BitmapTextNode _collectPremiumRewardOnIconcollectBtnTxt;

        /// <summary>
        /// These toggle the slot's Hidden flag directly, separate from the show and hide events
        /// posted to the same node's state machine further down.
        /// </summary>
        public void ShowFreeReward() => _freemiumReward.Hidden = false;
        public void HideFreeReward() => _freemiumReward.Hidden = true;
        public void ShowPremiumReward() => _premiumReward.Hidden = false;
        public void HidePremiumReward() => _premiumReward.Hidden = true;


        /// <summary>
        /// Final free-slot look after collection: after-collecting background and icon, static
        /// reward, empty collect button and a static check indication.
        /// </summary>
        public void RegularCollected()
        {
            FreemiumBackgroundStates_AfterCollectingFreemiumRewardBackground();
            FreemiumReward_StaticFreemiumReward();
            FreemiumIcon_AfterCollectingFreemiumIcon();
            CollectButtonOnFreemiumReward_EmptyCollectBtnOnFreemiumReward();
            V_indicationOnFreemiumReward_VIndicationStatic();
        }

        /// <summary>
        /// Free slot ready to collect: pre-collect background and reward animation, static icon,
        /// visible collect button and no check indication.
        /// </summary>
        public void RegularCollectAvailable()
        {
            FreemiumBackgroundStates_BeforeCollectingFreemiumRewardBackground();
            FreemiumReward_BeforeCollectingFreemiumAnimation();
            FreemiumIcon_StaticFreemiumIcon();
            CollectButtonOnFreemiumReward_ShowCollectBtnOnFreemiumReward();
            V_indicationOnFreemiumReward_VIndicationEmpty();
        }

        /// <summary>
        /// Free slot not yet reached: static background, icon and reward, with no collect button
        /// and no check indication.
        /// </summary>
        public void RegularNotReached()
        {
            FreemiumBackgroundStates_StaticFreemiumRewardBackground();
            FreemiumIcon_StaticFreemiumIcon();
            FreemiumReward_StaticFreemiumReward();
            CollectButtonOnFreemiumReward_EmptyCollectBtnOnFreemiumReward();
            V_indicationOnFreemiumReward_VIndicationEmpty();
        }


        /// <summary>
        /// The only premium state that posts the animated lock event; everything else is static or
        /// empty.
        /// </summary>
        public void PremiumLocked()
        {
            PremiumBackgroundStates_StaticPremiumRewardBackground();
            PremiumIcon_StaticPremiumIcon();
            PremiumReward_IdlePremiumReward();
            LockStatus_AnimatedLockStatus();
            CollectButtonOnPremiumReward_EmptyCollectBtnOnPremiumReward();
            V_indicationOnPremiumReward_VIndicationEmpty();
        }

        /// <summary>
        /// Premium after collection: after-collecting background and icon, idle reward, collect
        /// lock status and a static check indication.
        /// </summary>
        public void PremiumCollected()
        {
            PremiumBackgroundStates_AfterCollectingPremiumRewardBackground();
            PremiumIcon_AfterCollectingPremiumIcon();
            PremiumReward_IdlePremiumReward();
            CollectButtonOnPremiumReward_EmptyCollectBtnOnPremiumReward();
            LockStatus_CollectLockStatus();
            V_indicationOnPremiumReward_VIndicationStatic();
        }

        /// <summary>
        /// Premium ready to collect: pre-collect background and reward animation, static icon and a
        /// visible collect button.
        /// </summary>
        public void PremiumCollectAvailable()
        {
            PremiumBackgroundStates_BeforeCollectingPremiumRewardBackground();
            PremiumReward_BeforeCollectingPremiumAnimation();
            PremiumIcon_StaticPremiumIcon();
            CollectButtonOnPremiumReward_ShowCollectBtnOnPremiumReward();
            V_indicationOnPremiumReward_VIndicationEmpty();
            LockStatus_CollectLockStatus();
        }

        /// <summary>
        /// Differs from PremiumLocked only in posting the collect lock status instead of the
        /// animated one.
        /// </summary>
        public void PremiumNotReached()
        {
            PremiumBackgroundStates_StaticPremiumRewardBackground();
            PremiumIcon_StaticPremiumIcon();
            PremiumReward_IdlePremiumReward();
            CollectButtonOnPremiumReward_EmptyCollectBtnOnPremiumReward();
            V_indicationOnPremiumReward_VIndicationEmpty();
            LockStatus_CollectLockStatus();
        }

        /// <summary>
        /// Async void, so callers cannot await it; the method returns at the first await and the
        /// rest continues after that state event finishes.
        /// </summary>
        public async void PlayUnlockAnimation()
        {
            PremiumBackgroundStates_AfterPurchasePremiumRewardBackground();
            LockStatus_AfterPurchaseLockStatus();
            PremiumIcon_AfterPurchasePremiumIcon();
            // Decided from CurrentModel, so the premium reward's state must be current before this
            // is called.
            if (CurrentModel.PremiumReward.State == DashPointsRewardState.CollectAvailable)
            {
                // Waits for the collect button's after-purchase animation so the rebind below does
                // not cut it short.
                await _collectButtonOnPremiumReward
                    .PostStateMachineEventAsync("afterPurchaseCollectBtnOnPremiumReward");
                // Rebinding with the same model reruns all four presenters so the item settles
                // into its post-purchase state; the tag value is not used by SetData.
                SetData(CurrentModel, 0);
            }
            else
            {
                // Without a collectible reward, the premium collect button is simply emptied.
                CollectButtonOnPremiumReward_EmptyCollectBtnOnPremiumReward();
            }
        }

        public AbstractNode Node => _sceneObject;

        /// <summary>
        /// Writes the string as given; any formatting of the points is done by the caller.
        /// </summary>
        public void SetMilestonePoints(string points)
        {
            _progressPointTxt.TextRenderer.Text = points;
        }

        public void SetCompletedProgress()
        {
            MilestoneBackgroundState_ProgressComplete();
        }

        /// <summary>
        /// Progress bar values are set before the animation event so it animates toward the new
        /// value.
        /// </summary>
        public void SetActiveProgress(long from, long to, long current)
        {
            // SetValues takes from, current, to in that order, which differs from this method's
            // from, to, current parameter order.
            _progressBar.Numeric.SetValues(from, current, to);
            MilestoneBackgroundState_ProgressAnimation();
        }

        public void SetNotActiveProgress()
        {
            MilestoneBackgroundState_ProgressEmpty();
        }

        /// <summary>
        /// Posts the Default event, while SetNotActiveProgress posts progressEmpty.
        /// </summary>
        public void HideProgress()
        {
            MilestoneBackgroundState_Default();
        }

        /// <summary>
        /// Applies the same draw order to every node in Views.
        /// </summary>
        public void SetDrawOrder(int order)
        {
            Views.Each(v => { v.DrawOrder = order; });
        }

        /// <summary>
        /// Detaches the node from its current container first so it ends up with exactly one
        /// parent; a node whose parent is null or not a ContainerNode is added as is.
        /// </summary>
        public void AddRegularIcon(ImageStreamNode node)
        {
            (node.Parent as ContainerNode)?.RemoveChild(node);
            _freemiumIconItem.AddChild(node);
        }

        /// <summary>
        /// Clears every child of the free icon slot, not only nodes added through AddRegularIcon.
        /// </summary>
        public void RemoveRegularDynamicIcon()
        {
            _freemiumIconItem.RemoveAllChildren();
        }

        public void AddPremiumIcon(ImageStreamNode node)
        {
            (node.Parent as ContainerNode)?.RemoveChild(node);
            _premiumIconItem.AddChild(node);
        }

        public void RemovePremiumDynamicIcon()
        {
            _premiumIconItem.RemoveAllChildren();
        }

        /// <summary>
        /// Plays the free collect transition: collect icon and background, empty button and an
        /// animated check; RegularCollected then gives the resting look.
        /// </summary>
        public void PlayFreeCollect()
        {
            FreemiumIcon_CollectFreemiumIcon();
            FreemiumBackgroundStates_CollectFreemiumRewardBackground();
            CollectButtonOnFreemiumReward_EmptyCollectBtnOnFreemiumReward();
            V_indicationOnFreemiumReward_VIndicationAnimated();
        }

        /// <summary>
        /// Premium counterpart of PlayFreeCollect; the lock status is left unchanged.
        /// </summary>
        public void PlayPremiumCollect()
        {
            PremiumIcon_CollectPremiumIcon();
            PremiumBackgroundStates_CollectPremiumRewardBackground();
            CollectButtonOnPremiumReward_EmptyCollectBtnOnPremiumReward();
            V_indicationOnPremiumReward_VIndicationAnimated();
        }

        /// <summary>
        /// Should be called before SetData; otherwise SetData uses the Empty state model.
        /// </summary>
        public void WithData(Func<DashPointsStateModel> dashesBarModelFunc)
        {
            _dashesBarModelFunc = dashesBarModelFunc;
        }

        /// <summary>
        /// Fills the public node fields by id, each searched inside a parent found earlier, so the
        /// order of these lookups must follow the scene hierarchy.
        /// </summary>
        protected override void InitializeComponents()
        {
            _containerRewardsDashPlusObject = _sceneObject.FindById<ControlNode>("containerRewardsDashPlusObject");
            // The milestone and both reward groups are searched only inside
            // containerRewardsDashPlusObject.
            _milestone = _containerRewardsDashPlusObject.FindById<ControlNode>("milestone");
            _freemiumReward = _containerRewardsDashPlusObject.FindById<ControlNode>("freemiumReward");
            _premiumReward = _containerRewardsDashPlusObject.FindById<ControlNode>("premiumReward");
            _milestoneBackgroundState = _milestone.FindById<ControlNode>("milestoneBackgroundState");
            _freemiumRewardItem = _freemiumReward.FindById<WidgetNode>("freemiumRewardItem");
            _premiumRewardItem = _premiumReward.FindById<WidgetNode>("premiumRewardItem");
            _progressPointTxt = _milestoneBackgroundState.FindById<BitmapTextNode>("ProgressPointTxt");
            _progressBar = _milestoneBackgroundState.FindById<ProgressBarNode>("ProgressBar");
            _freemiumBackgroundStates = _freemiumRewardItem.FindById<ControlNode>("freemiumBackgroundStates");
            _freemiumIcon = _freemiumRewardItem.FindById<ControlNode>("freemiumIcon");
            _collectButtonOnFreemiumReward =
                _freemiumRewardItem.FindById<ControlNode>("collectButtonOnFreemiumReward");
            _v_indicationOnFreemiumReward = _freemiumRewardItem.FindById<ControlNode>("v_indicationOnFreemiumReward");
            _premiumBackgroundStates = _premiumRewardItem.FindById<ControlNode>("premiumBackgroundStates");
            _premiumIcon = _premiumRewardItem.FindById<ControlNode>("premiumIcon");
            _collectButtonOnPremiumReward = _premiumRewardItem.FindById<ControlNode>("collectButtonOnPremiumReward");
            _lockStatus = _premiumRewardItem.FindById<ControlNode>("lockStatus");
            _v_indicationOnPremiumReward = _premiumRewardItem.FindById<ControlNode>("v_indicationOnPremiumReward");
            _collectSound = _premiumRewardItem.FindById<ControlNode>("collectSound");
            _freemiumIconItem = _freemiumIcon.FindById<ContainerNode>("freemiumIconItem");
            _collectFreemiumRewardOnIcon =
                _collectButtonOnFreemiumReward.FindById<WidgetNode>("collectFreemiumRewardOnIcon");
            _premiumIconItem = _premiumIcon.FindById<ContainerNode>("premiumIconItem");
            _collectPremiumRewardOnIcon =
                _collectButtonOnPremiumReward.FindById<WidgetNode>("collectPremiumRewardOnIcon");
            // Both buttons contain a node with the same id, which is told apart only by searching
            // within different button widgets.
            _collectFreemiumRewardOnIconcollectBtnTxt =
                _collectFreemiumRewardOnIcon.FindById<BitmapTextNode>("collectBtnTxt");
            _collectPremiumRewardOnIconcollectBtnTxt =
                _collectPremiumRewardOnIcon.FindById<BitmapTextNode>("collectBtnTxt");
            // The base initialization runs after all fields are filled.
            base.InitializeComponents();
        }


        /// <summary>
        /// Each helper below posts one event name to the state machine of a single node; names have
        /// to match those defined in the scene file or the event has no effect.
        /// </summary>
        public void MilestoneBackgroundState_ProgressEmpty() =>
            _milestoneBackgroundState.PostStateMachineEvent("progressEmpty");

        public void MilestoneBackgroundState_ProgressAnimation() =>
            _milestoneBackgroundState.PostStateMachineEvent("progressAnimation");

        public void MilestoneBackgroundState_Default() =>
            _milestoneBackgroundState.PostStateMachineEvent("Default");

        public void MilestoneBackgroundState_ProgressComplete() =>
            _milestoneBackgroundState.PostStateMachineEvent("progressComplete");

        /// <summary>
        /// Events posted to the free reward group node, the same node ShowFreeReward and
        /// HideFreeReward toggle directly.
        /// </summary>
        public void FreemiumReward_StaticFreemiumReward() => _freemiumReward.PostStateMachineEvent(
            "staticFreemiumReward");

        public void FreemiumReward_BeforeCollectingFreemiumAnimation() => _freemiumReward.PostStateMachineEvent(
            "beforeCollectingFreemiumAnimation");

        public void FreemiumReward_IdleFreemiumReward() =>
            _freemiumReward.PostStateMachineEvent("idleFreemiumReward");

        public void FreemiumReward_ShowFreemiumReward() =>
            _freemiumReward.PostStateMachineEvent("showFreemiumReward");

        public void FreemiumReward_HideFreemiumReward() =>
            _freemiumReward.PostStateMachineEvent("hideFreemiumReward");

        /// <summary>
        /// Background events for the free slot, used by the state methods and the collect animation
        /// above.
        /// </summary>
        public void FreemiumBackgroundStates_StaticFreemiumRewardBackground() => _freemiumBackgroundStates
            .PostStateMachineEvent("staticFreemiumRewardBackground");

        public void FreemiumBackgroundStates_CollectFreemiumRewardBackground() => _freemiumBackgroundStates
            .PostStateMachineEvent("collectFreemiumRewardBackground");

        public void FreemiumBackgroundStates_BeforeCollectingFreemiumRewardBackground() => _freemiumBackgroundStates
            .PostStateMachineEvent("beforeCollectingFreemiumRewardBackground");

        public void FreemiumBackgroundStates_AfterCollectingFreemiumRewardBackground() => _freemiumBackgroundStates
            .PostStateMachineEvent("afterCollectingFreemiumRewardBackground");

        public void FreemiumIcon_StaticFreemiumIcon() =>
            _freemiumIcon.PostStateMachineEvent("staticFreemiumIcon");

        public void FreemiumIcon_CollectFreemiumIcon() =>
            _freemiumIcon.PostStateMachineEvent("collectFreemiumIcon");

        public void FreemiumIcon_AfterCollectingFreemiumIcon() =>
            _freemiumIcon.PostStateMachineEvent("afterCollectingFreemiumIcon");

        public void CollectButtonOnFreemiumReward_EmptyCollectBtnOnFreemiumReward() =>
            _collectButtonOnFreemiumReward.PostStateMachineEvent("emptyCollectBtnOnFreemiumReward");

        public void CollectButtonOnFreemiumReward_ShowCollectBtnOnFreemiumReward() =>
            _collectButtonOnFreemiumReward.PostStateMachineEvent("showCollectBtnOnFreemiumReward");

        /// <summary>
        /// The free and premium check indications share event names but post to different nodes.
        /// </summary>
        public void V_indicationOnFreemiumReward_VIndicationEmpty() =>
            _v_indicationOnFreemiumReward.PostStateMachineEvent("v_indicationEmpty");

        public void V_indicationOnFreemiumReward_VIndicationAnimated() =>
            _v_indicationOnFreemiumReward.PostStateMachineEvent("v_indicationAnimated");

        public void V_indicationOnFreemiumReward_VIndicationStatic() =>
            _v_indicationOnFreemiumReward.PostStateMachineEvent("v_indicationStatic");


        /// <summary>
        /// Premium reward group events, mirroring the free ones.
        /// </summary>
        public void PremiumReward_StaticPremiumReward() => _premiumReward.PostStateMachineEvent(
            "staticPremiumReward");

        public void PremiumReward_BeforeCollectingPremiumAnimation() => _premiumReward.PostStateMachineEvent(
            "beforeCollectingPremiumAnimation");

        public void PremiumReward_IdlePremiumReward() =>
            _premiumReward.PostStateMachineEvent("idlePremiumReward");

        public void PremiumReward_ShowPremiumReward() =>
            _premiumReward.PostStateMachineEvent("showPremiumReward");

        public void PremiumReward_HidePremiumReward() =>
            _premiumReward.PostStateMachineEvent("hidePremiumReward");

        /// <summary>
        /// Premium backgrounds also have an after-purchase state, used by PlayUnlockAnimation.
        /// </summary>
        public void PremiumBackgroundStates_StaticPremiumRewardBackground() => _premiumBackgroundStates
            .PostStateMachineEvent("staticPremiumRewardBackground");

        public void PremiumBackgroundStates_AfterPurchasePremiumRewardBackground() => _premiumBackgroundStates
            .PostStateMachineEvent("afterPurchasePremiumRewardBackground");

        public void PremiumBackgroundStates_CollectPremiumRewardBackground() => _premiumBackgroundStates
            .PostStateMachineEvent("collectPremiumRewardBackground");

        public void PremiumBackgroundStates_BeforeCollectingPremiumRewardBackground() => _premiumBackgroundStates
            .PostStateMachineEvent("beforeCollectingPremiumRewardBackground");

        public void PremiumBackgroundStates_AfterCollectingPremiumRewardBackground() => _premiumBackgroundStates
            .PostStateMachineEvent("afterCollectingPremiumRewardBackground");

        public void PremiumIcon_StaticPremiumIcon() =>
            _premiumIcon.PostStateMachineEvent("staticPremiumIcon");

        public void PremiumIcon_AfterPurchasePremiumIcon() =>
            _premiumIcon.PostStateMachineEvent("afterPurchasePremiumIcon");

        public void PremiumIcon_CollectPremiumIcon() =>
            _premiumIcon.PostStateMachineEvent("collectPremiumIcon");

        public void PremiumIcon_AfterCollectingPremiumIcon() =>
            _premiumIcon.PostStateMachineEvent("afterCollectingPremiumIcon");

        public void CollectButtonOnPremiumReward_EmptyCollectBtnOnPremiumReward() =>
            _collectButtonOnPremiumReward.PostStateMachineEvent("emptyCollectBtnOnPremiumReward");

        public void CollectButtonOnPremiumReward_ShowCollectBtnOnPremiumReward() =>
            _collectButtonOnPremiumReward.PostStateMachineEvent("showCollectBtnOnPremiumReward");

        /// <summary>
        /// Posts the same event that PlayUnlockAnimation awaits through PostStateMachineEventAsync,
        /// but without waiting.
        /// </summary>
        public void CollectButtonOnPremiumReward_AfterPurchaseCollectBtnOnPremiumReward() =>
            _collectButtonOnPremiumReward.PostStateMachineEvent("afterPurchaseCollectBtnOnPremiumReward");

        /// <summary>
        /// Lock status events exist only for the premium slot.
        /// </summary>
        public void LockStatus_StaticLockStatus() =>
            _lockStatus.PostStateMachineEvent("staticLockStatus");

        public void LockStatus_AnimatedLockStatus() =>
            _lockStatus.PostStateMachineEvent("animatedLockStatus");

        public void LockStatus_AfterPurchaseLockStatus() =>
            _lockStatus.PostStateMachineEvent("afterPurchaseLockStatus");

        public void LockStatus_CollectLockStatus() =>
            _lockStatus.PostStateMachineEvent("collectLockStatus");

        public void V_indicationOnPremiumReward_VIndicationEmpty() =>
            _v_indicationOnPremiumReward.PostStateMachineEvent("v_indicationEmpty");

        public void V_indicationOnPremiumReward_VIndicationAnimated() =>
            _v_indicationOnPremiumReward.PostStateMachineEvent("v_indicationAnimated");

        public void V_indicationOnPremiumReward_VIndicationStatic() =>
            _v_indicationOnPremiumReward.PostStateMachineEvent("v_indicationStatic");

        /// <summary>
        /// Sound node events, posted like the visual state events.
        /// </summary>
        public void CollectSound_Off() => _collectSound.PostStateMachineEvent("off");
        public void CollectSound_Play() => _collectSound.PostStateMachineEvent("play");
    }
}
