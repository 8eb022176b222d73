/*
 * A scene-backed control that draws one milestone reward: icon, caption, background sprite,
 * indicator, and collect and lock buttons. The factory calls SetIconData, SetReward,
 * SetPlusAnimation and SetMilestoneBg. SetReward subscribes to the prize's RewardState, so later
 * state changes drive the indicator's state machine through OnRewardStateChanged. Button clicks
 * are passed on as events carrying the current prize. Dispose removes that subscription.
 */
using System;
using System.Threading.Tasks;
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Monosyne.Sprite;
using SF.Common.UI;
using SF.Common.View.Sprite;
using BRITEVEX.XHunt.Arena.View.Data;
using BRITEVEX.XHunt.Common.Model;
using BRITEVEX.Viper.Extensions;

namespace BRITEVEX.XHunt.Arena.View
{
    /// <summary>
    /// The scene file supplies the nodes that InitializeComponents looks up by id.
    /// </summary>
    [SceneResource("XHunt/Arena/Items/sceneScrolItem.object",
        ScreenConstructor.SeparateCameraOrthogonalTransformedToRTInBack, SceneVersion.V3)]
    public class XHuntMilestoneItemView : UIControlV3, IXHuntMilestoneItemView
    {
        /// <summary>
        /// Null until SetReward runs, so RewardState, UpdateState, SetRewardState and the click
        /// events rely on SetReward having been called.
        /// </summary>
        private XHuntChaseMilestonePrizeConfig _rewardData = null!;

        /// <summary>
        /// Created in the constructor and placed under _bgPlaceholder; SetMilestoneBg only swaps
        /// its sprite.
        /// </summary>
        private readonly SpriteFrameSheetReferenceNode _milestoneBgNode;
        public TrailMilestoneIconViewData Data { get; private set; } = null!;
        public bool IsPaid { get; private set; }

        /// <summary>
        /// These node fields are filled by InitializeComponents. The constructor body already uses
        /// _collectBtn, _collectTwoBtn, _itemLockBtn and _bgPlaceholder, so they must be set before
        /// it runs.
        /// </summary>
        public ControlNode _bgPlaceholder = null!;
        
        public ControlNode _purchaseAnimation = null!;

        public ControlNode _rewardsFreePlaceholder = null!;

        public BitmapTextNode _rewardsPrizeFreeTxt = null!;

        public ControlNode _indItem = null!;

        public ControlNode _afterPurchaseAnimation = null!;

        public Monosyne.Scene.V3.Widgets.ButtonNode _itemLockBtn = null!;

        public Monosyne.Scene.V3.Widgets.ButtonNode _collectBtn = null!;

        public Monosyne.Scene.V3.Widgets.ButtonNode _collectTwoBtn = null!;

        public BitmapTextNode _collectBtntxtCollect = null!;

        public BitmapTextNode _collectTwoBtntxtCollect = null!;

        /// <summary>
        /// Events start with empty handlers, so the click lambdas can raise them without a null
        /// check.
        /// </summary>
        public event Action<XHuntChaseMilestonePrizeConfig> CollectBtnClicked = _ => { };


        public event Action CollectTwoBtnClicked = () => { };

        public event Action<XHuntChaseMilestonePrizeConfig> LockBtnClicked = _ => { };

        public XHuntChaseMilestoneRewardState RewardState => _rewardData.RewardState.Value;

        /// <summary>
        /// Raised after every reward-state handling, including Reached, which changes nothing
        /// visible.
        /// </summary>
        public event Action OnRewardStateChangedEvent = delegate { };

        public XHuntMilestoneItemView(ContainerNode rootNode, IHierarchicContentManager contentManager)
            : base(rootNode, contentManager)
        {
            // The lambdas read _rewardData at click time, so they always pass the prize set by the
            // latest SetReward.
            _collectBtn.Clicked += () => CollectBtnClicked(_rewardData);
            _collectTwoBtn.Clicked += () => CollectTwoBtnClicked();
            _itemLockBtn.Clicked += () => LockBtnClicked(_rewardData);
            _milestoneBgNode = new SpriteFrameSheetReferenceNode(Game);
            _bgPlaceholder.AddChild(_milestoneBgNode);
        }

        /// <summary>
        /// Shows the after-purchase animation, then posts unlockAnim to the indicator and returns
        /// the task from that asynchronous post.
        /// </summary>
        public Task ShowPurchaseAnimation()
        {
            AfterPurchaseAnimation_Show();
            return _indItem.PostStateMachineEventAsync("unlockAnim");
        }

        /// <summary>
        /// Unsubscribing matters because the prize config can outlive this view and would otherwise
        /// keep calling OnRewardStateChanged on a disposed control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if(disposing)
            {
                this.DetachFromParent();

                if(_rewardData != null)
                {
                    _rewardData.RewardState.ValueChanged -= OnRewardStateChanged;
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Clears the placeholder and adds the given icon node into it. The icon is scaled
        /// uniformly by the larger of the two size ratios, so it covers the placeholder. For
        /// example, a 100x50 placeholder with a 50x50 icon gives max(2, 1) = 2, a 100x100 icon that
        /// fills the width and overflows the height.
        /// </summary>
        internal void SetIconData(TrailMilestoneIconViewData data, bool paid)
        {
            Data = data;
            IsPaid = paid;
            _rewardsFreePlaceholder.RemoveAllChildren();
            if(data.Icon != null)
            {
                var parentSize = _rewardsFreePlaceholder.BoundingRect;
                var iconSize = data.Icon.BoundingRect;
                var scale = Math.Max(parentSize.Width / (float)iconSize.Width, parentSize.Height / (float)iconSize.Height);
                _rewardsFreePlaceholder.AddChild(data.Icon);
                data.Icon.TransformModel.Scale = new Vector2D(scale, scale);
            }
            // The caption is set even when there is no icon, and may be null.
            _rewardsPrizeFreeTxt.TextLineRenderer.Text = data.Text;
        }

        public void SetMilestoneBg(SpriteFrameSheet sprite)
        {
            _milestoneBgNode.SetSpriteFrameSheet(sprite);
        }

        /// <summary>
        /// Writes to the prize's RewardState, which reaches this view through the handler added in
        /// SetReward.
        /// </summary>
        public void SetRewardState(XHuntChaseMilestoneRewardState state)
        {
            _rewardData.SetRewardState(state);
        }

        public void SetPlusAnimation(bool active)
        {
            if(active)
            {
                PurchaseAnimation_Show();
            }
            else
            {
                PurchaseAnimation_Hide();
            }
        }

        /// <summary>
        /// Subscribes before calling UpdateState, so the view reflects the current state at once as
        /// well as later changes.
        /// </summary>
        internal void SetReward(XHuntChaseMilestonePrizeConfig data)
        {
            _rewardData = data;
            _rewardData.RewardState.ValueChanged += OnRewardStateChanged;
            UpdateState();
        }

        /// <summary>
        /// Re-applies the current state without waiting for a change notification.
        /// </summary>
        public void UpdateState()
        {
            OnRewardStateChanged(_rewardData.RewardState.Value);
        }

        /// <summary>
        /// Maps each reward state to an indicator state-machine event. Reached deliberately posts
        /// nothing and leaves the indicator as it was. Hide and any unknown value hide it.
        /// </summary>
        private void OnRewardStateChanged(XHuntChaseMilestoneRewardState state)
        {
            switch(state)
            {
                case XHuntChaseMilestoneRewardState.Locked:
                    IndItem_Locked();
                    break;
                case XHuntChaseMilestoneRewardState.Unreached:
                    IndItem_Hide();
                    break;
                case XHuntChaseMilestoneRewardState.Collected:
                    IndItem_Unlocked();
                    break;
                case XHuntChaseMilestoneRewardState.UnlockAnim:
                    IndItem_UnlockAnim();
                    break;
                case XHuntChaseMilestoneRewardState.Reached:
                    break;
                case XHuntChaseMilestoneRewardState.Hide:
                default:
                    IndItem_Hide();
                    break;
            }
            OnRewardStateChangedEvent();
        }

        /// <summary>
        /// These helpers each post one named event to a node's state machine. The names must match
        /// the events defined in the scene file.
        /// </summary>
        public void PurchaseAnimation_Hide()
        {
            _purchaseAnimation.PostStateMachineEvent("hide");
        }

        public void PurchaseAnimation_Show()
        {
            _purchaseAnimation.PostStateMachineEvent("show");
        }

        public void IndItem_Hide()
        {
            _indItem.PostStateMachineEvent("hide");
        }

        public void IndItem_Unlocked()
        {
            _indItem.PostStateMachineEvent("unlocked");
        }

        public void IndItem_Locked()
        {
            _indItem.PostStateMachineEvent("locked");
        }

        public void IndItem_UnlockAnim()
        {
            _indItem.PostStateMachineEvent("unlockAnim");
        }

        public void IndItem_Collect()
        {
            _indItem.PostStateMachineEvent("collect");
        }

        public void IndItem_Collect2()
        {
            _indItem.PostStateMachineEvent("collect2");
        }

        public void CollectBtn_NoSoundHover()
        {
            _collectBtn.PostStateMachineEvent("noSoundHover");
        }

        public void CollectBtn_YesSoundHover()
        {
            _collectBtn.PostStateMachineEvent("yesSoundHover");
        }

        public void CollectBtn_Up()
        {
            _collectBtn.PostStateMachineEvent("up");
        }

        public void CollectBtn_Dis()
        {
            _collectBtn.PostStateMachineEvent("dis");
        }

        public void CollectTwoBtn_NoSoundHover()
        {
            _collectTwoBtn.PostStateMachineEvent("noSoundHover");
        }

        public void CollectTwoBtn_YesSoundHover()
        {
            _collectTwoBtn.PostStateMachineEvent("yesSoundHover");
        }

        public void CollectTwoBtn_Up()
        {
            _collectTwoBtn.PostStateMachineEvent("up");
        }

        public void CollectTwoBtn_Dis()
        {
            _collectTwoBtn.PostStateMachineEvent("dis");
        }

        public void AfterPurchaseAnimation_Hide()
        {
            _afterPurchaseAnimation.PostStateMachineEvent("hide");
        }

        public void AfterPurchaseAnimation_Show()
        {
            _afterPurchaseAnimation.PostStateMachineEvent("show");
        }

        public void ItemLockBtn_Up()
        {
            _itemLockBtn.PostStateMachineEvent("up");
        }

        public void ItemLockBtn_Dis()
        {
            _itemLockBtn.PostStateMachineEvent("dis");
        }

        /// <summary>
        /// The collect buttons are looked up under _indItem, and each caption under its own button,
        /// because both captions share the id txtCollect. The base implementation runs after all
        /// fields are assigned.
        /// </summary>
        protected override void InitializeComponents()
        {
            _bgPlaceholder = _sceneObject.FindById<ControlNode>("BgPlaceholder");

            _purchaseAnimation = _sceneObject.FindById<ControlNode>("purchaseAnimation");
            
            _rewardsFreePlaceholder = _sceneObject.FindById<ControlNode>("rewardsFreePlaceholder");

            _rewardsPrizeFreeTxt = _sceneObject.FindById<BitmapTextNode>("rewardsPrizeFreeTxt");

            _indItem = _sceneObject.FindById<ControlNode>("indItem");
            _afterPurchaseAnimation = _sceneObject.FindById<ControlNode>("afterPurchaseAnimation");
            _itemLockBtn = _sceneObject.FindById<Monosyne.Scene.V3.Widgets.ButtonNode>("itemLockBtn");
            _collectBtn = _indItem.FindById<Monosyne.Scene.V3.Widgets.ButtonNode>("collectBtn");
            _collectTwoBtn = _indItem.FindById<Monosyne.Scene.V3.Widgets.ButtonNode>("collectTwoBtn");

            _collectBtntxtCollect = _collectBtn.FindById<BitmapTextNode>("txtCollect");
            _collectTwoBtntxtCollect = _collectTwoBtn.FindById<BitmapTextNode>("txtCollect");


            base.InitializeComponents();
        }
    }
}
