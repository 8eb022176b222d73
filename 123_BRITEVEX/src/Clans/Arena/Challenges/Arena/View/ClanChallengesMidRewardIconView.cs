/*
 * Scene-backed icon for one mid reward on the arena progress bar. InitializeComponents looks up
 * the nested button, state and status nodes; the constructor then adds a web image node to the
 * icon container and turns button clicks into OnIconClicked. Each Show method posts a named event
 * to one of three state-machine nodes (extraRewardStates, extraRewardStatus, receivedCheck). The
 * delayed variants wait first and skip the change if the view was disposed meanwhile. Disposing is
 * raised just before base disposal so owners can unhook.
 */
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.Network;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;
using BRITEVEX.Presenters.Presenter;
using System;
using System.Threading.Tasks;

namespace BRITEVEX.Clans.Arena.Challenges.Arena.View
{
    [SceneResource(ScreenName, ScreenConstructor.ControlV3, ContentSystem.Scenes.SceneVersion.V3)]
    public class ClanChallengesMidRewardIconView : UIControlV3, IClanChallengesMidRewardIconView
    {
        private const string ScreenName = "Clans/Challenges/sceneExtraRewardItem.object";

        public event Action Disposing = () => { };
        public event Action OnIconClicked = () => { };

        private readonly WebImageNode _rewardImageNode;

        /// <summary>
        /// These public node fields are filled in InitializeComponents; the constructor body
        /// already uses _extraRewardIcon and _extraRewardBtn, so they must be set before it runs.
        /// </summary>
        public ButtonNode _extraRewardBtn;

        public ControlNode _extraRewardStates;

        public ControlNode _extraRewardStatus;

        public ContainerNode _extraRewardIcon;

        public ContainerNode _skuIconHolder;

        public ControlNode _receivedCheck;

        public ClanChallengesMidRewardIconView(
            ContainerNode rootNode,
            Monosyne.Content.IHierarchicContentManager contentManager,
            WebImageLoader webImageLoader) : base(rootNode, contentManager)
        {
            // The web image node sits inside the icon container, so SetImageUrl only changes this
            // child's URL.
            _rewardImageNode = new WebImageNode(_extraRewardIcon.Game, webImageLoader, true);
            _extraRewardIcon.AddChild(_rewardImageNode);
            _extraRewardBtn.Clicked += () =>
            {
                OnIconClicked();
            };
        }

        /// <summary>
        /// Resets the state machine to hide before posting intro, so the intro plays from a known
        /// state, and returns a task that the caller can await.
        /// </summary>
        public Task ShowAppearing()
        {
            ExtraRewardStates_Hide();
            return _extraRewardStates.PostStateMachineEventAsync("intro");
        }

        /// <summary>
        /// Fire-and-forget delay used to stagger icons. The IsDisposed check after the wait keeps a
        /// late continuation from posting to a disposed node.
        /// </summary>
        public async void ShowDisappearing(int delayMs)
        {
            await Task.Delay(delayMs);
            if(IsDisposed)
            {
                return;
            }
            ExtraRewardStates_Disappear();
        }

        public void SetImageUrl(string imageUrl)
        {
            _rewardImageNode.Url = imageUrl;
        }

        /// <summary>
        /// Replaces any previous SKU icon; passing null just leaves the holder empty.
        /// </summary>
        public void AddSkuIcon(AbstractNode skuIcon)
        {
            CleanSkuIconHolder();
            if(skuIcon != null)
            {
                _skuIconHolder.AddChild(skuIcon);
            }
        }

        /// <summary>
        /// Clears the sprite frame of the web image as well as the holder's children, so no image
        /// from the previous reward remains visible.
        /// </summary>
        private void CleanSkuIconHolder()
        {
            _rewardImageNode.SpriteFrameSheetReference = null;
            _skuIconHolder.RemoveAllChildren();
        }

        public void ShowCollectedState()
        {
            ExtraRewardStates_Collected();
        }

        public void ShowIdleState()
        {
            ExtraRewardStates_Idle();
        }

        public void ShowCollectedAppearingMark()
        {
            ReceivedCheck_ShowCheck();
        }

        public void ShowCollectedStaticMark()
        {
            ReceivedCheck_StatickCheck();
        }

        /// <summary>
        /// Same delayed, disposal-checked pattern as ShowDisappearing, but it ends in the achieved
        /// state.
        /// </summary>
        public async void ShowReadyToCollectAnimation(int delayMs)
        {
            await Task.Delay(delayMs);
            if(IsDisposed)
            {
                return;
            }
            ExtraRewardStates_Achieved();
        }

        public void ShowDisabledState()
        {
            ExtraRewardStatus_StatusDisabled();
        }

        /// <summary>
        /// Only marks this control hidden; the state machines keep their current states.
        /// </summary>
        public void HideAll()
        {
            Hidden = true;
        }

        public AbstractNode GetScene => this;

        /// <summary>
        /// Listeners hear Disposing while the view's nodes still exist, because the base disposal
        /// runs afterwards.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            Disposing();
            base.Dispose(disposing);
        }

        public void ExtraRewardBtn_Up()
        {
            _extraRewardBtn.PostStateMachineEvent("up");
        }

        public void ExtraRewardStates_Hide()
        {
            _extraRewardStates.PostStateMachineEvent("hide");
        }

        public void ExtraRewardStates_Intro()
        {
            _extraRewardStates.PostStateMachineEvent("intro");
        }

        public void ExtraRewardStates_Achieved()
        {
            _extraRewardStates.PostStateMachineEvent("achieved");
        }

        public void ExtraRewardStates_Collected()
        {
            _extraRewardStates.PostStateMachineEvent("collected");
        }

        public void ExtraRewardStates_Idle()
        {
            _extraRewardStates.PostStateMachineEvent("idle");
        }

        public void ExtraRewardStates_Disappear()
        {
            _extraRewardStates.PostStateMachineEvent("disappear");
        }

        public void ExtraRewardStatus_StatusActive()
        {
            _extraRewardStatus.PostStateMachineEvent("statusActive");
        }

        public void ExtraRewardStatus_StatusDisabled()
        {
            _extraRewardStatus.PostStateMachineEvent("statusDisabled");
        }

        public void ReceivedCheck_HideCheck()
        {
            _receivedCheck.PostStateMachineEvent("hideCheck");
        }

        public void ReceivedCheck_ShowCheck()
        {
            _receivedCheck.PostStateMachineEvent("showCheck");
        }

        public void ReceivedCheck_StatickCheck()
        {
            _receivedCheck.PostStateMachineEvent("statickCheck");
        }

        /// <summary>
        /// Each node is searched within the one found before it, so the nesting in the scene file
        /// must match this chain. The base call runs after the fields are assigned.
        /// </summary>
        protected override void InitializeComponents()
        {
            _extraRewardBtn = _sceneObject.FindById<ButtonNode>("extraRewardBtn");
            _extraRewardStates = _extraRewardBtn.FindById<ControlNode>("extraRewardStates");
            _extraRewardStatus = _extraRewardStates.FindById<ControlNode>("extraRewardStatus");
            _extraRewardIcon = _extraRewardStatus.FindById<ContainerNode>("extraRewardIcon");
            _skuIconHolder = _extraRewardStatus.FindById<ContainerNode>("skuIconHolder");
            _receivedCheck = _extraRewardStatus.FindById<ControlNode>("receivedCheck");
            base.InitializeComponents();
        }
    }
}
