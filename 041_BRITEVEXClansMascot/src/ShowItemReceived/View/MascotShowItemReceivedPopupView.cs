/*
 * Popup view bound to a scene object. InitializeComponents looks up its nodes by id, and the
 * constructor turns three button clicks into events. PrepareAndShow places the received item,
 * moves the popup's state machine to its earned-items state and registers filters that raise
 * events when the scene's animation emits named events. The presenter drives the remaining states
 * through ShowEarnedRewards and the two ending animations. The suit-completed ending finishes only
 * when the continue button is pressed, through a task completion source.
 */
using System;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Common;
using Monosyne.Content;
using Monosyne.Events.Filters;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Nito.AsyncEx;
using SF.Common;
using SF.Common.UI;
using BRITEVEX.Viper.Extensions;
using SF.Common.Navigation;
using static Monosyne.Ext.NodeExtensions;

namespace BRITEVEX.ClansMascot.ShowItemReceived.View
{
    [SceneResource("ClansMascot/ItemReceivedPopup/sceneItemReceivedPopup@.object", ScreenConstructor.SceneObject, ContentSystem.Scenes.SceneVersion.DevV3)]
    public class MascotShowItemReceivedPopupView:
        PopupV3<Unit>,
        IMascotShowItemReceivedPopupView
    {
        /// <summary>
        /// Completed by the continue button. TrySetResult lets repeated clicks pass without
        /// throwing, and the task stays completed, so awaiting it again returns at once.
        /// </summary>
        private readonly TaskCompletionSource _suitShownTcs = new TaskCompletionSource();
        public ControlNode _popup;
        public ControlNode _tapToContinueStates;
        public RenderTargetNode _confetyRT;
        public ContainerNode _mascotCharacterHolder;
        public BitmapTextNode _clantastic1;
        public BitmapTextNode _clantastic2;
        public BitmapTextNode _newItemTxt;
        public ContainerNode _containerRewardIcons;
        public ContainerNode _itemIconHolder;
        public ButtonNode _claimBtn;
        public BitmapTextNode _yourRewardsTxt;
        public BitmapTextNode _youCompletedTheSuitTxt;
        public BitmapTextNode _incredibleTxt;
        public ButtonNode _collectBtn;
        public ButtonNode _continueBtn;
        public BitmapTextNode _tapToContinueTxt;
        public ControlNode _confetyAnim;
        public BitmapTextNode _claimBtnTxt;
        public BitmapTextNode _collectBtnTxt;
        
        /// <summary>
        /// Each event starts with an empty handler, so raising it needs no null check even when
        /// nothing is subscribed.
        /// </summary>
        public event Action ClaimButtonClicked = () => { };
        public event Action CollectButtonClicked = () => { };
        public event Action MascotDoWinHandUpEvent = () => { };
        public event Action ReadyToShowItemEvent = () => { };
        public event Action ProgressButtonFullEvent = () => { };

        /// <summary>
        /// The constructor body uses _claimBtn, _collectBtn and _continueBtn, so
        /// InitializeComponents must already have found these nodes by the time the base
        /// constructor returns.
        /// </summary>
        public MascotShowItemReceivedPopupView(ContainerNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
        {
            // Clicks are forwarded through lambdas, so subscribing to and unsubscribing from the
            // public events never touches the buttons' own handlers.
            _claimBtn.Clicked += () => ClaimButtonClicked();
            _collectBtn.Clicked += () => CollectButtonClicked();
            _continueBtn.Clicked += () => _suitShownTcs.TrySetResult();
        }

        public void PrepareAndShow(AbstractNode receivedItem)
        {
            _itemIconHolder.AddChild(receivedItem);
            Popup_EarnedItems();
            // Filters match events by name on the popup node. The win animation event makes the
            // mascot raise its hand, the item-change event has the new item shown, and the full
            // progress button event starts collection in the presenter.
            var mascotWinAnimEventFilter = new EventFilterByEventName("turnOnMascotWinAnim", () => MascotDoWinHandUpEvent());
            _popup.EventFilters.Add(mascotWinAnimEventFilter);
            var changeItemEventFilter = new EventFilterByEventName("changeMascotItems", () => ReadyToShowItemEvent());
            _popup.EventFilters.Add(changeItemEventFilter);
            var progressButtonFullEventFilter = new EventFilterByEventName("btnProgressFull", () => ProgressButtonFullEvent());
            _popup.EventFilters.Add(progressButtonFullEventFilter);
        }
        
        /// <summary>
        /// Container where the presenter lays out reward icons. Its BoundingRect width is used to
        /// centre them.
        /// </summary>
        public ContainerNode RewardIconsContainer => _containerRewardIcons;
        
        public ContainerNode MascotCharacterHolder => _mascotCharacterHolder;

        public void ShowEarnedRewards()
        {
            Popup_EarnedRewards();
        }

        public Task ShowDefaultEndingAnimation()
        {
            // Posts the ending state and returns the task of that asynchronous post. Unlike the
            // suit-completed ending, it does not wait for input.
            return _popup.PostStateMachineEventAsync("endingAnim");
        }

        public Task ShowEndingSuitCompletedAnimation()
        {
            // The state is switched first, and the returned task completes only when the continue
            // button is clicked.
            Popup_FullSuitAnim();
            return _suitShownTcs.Task;
        }

        /// <summary>
        /// Left empty without calling the base, so this popup does not react to back presses.
        /// </summary>
        protected override void OnBackButton()
        {
        }
        
        /// <summary>
        /// On explicit disposal the view first detaches itself from its parent node, then the base
        /// releases it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.DetachFromParent();
            }
            base.Dispose(disposing);
        }
        
        
        
        /// <summary>
        /// Thin wrappers that post named state-machine events to the popup, button, tap-to-continue
        /// and confetti nodes. Within this view, only Popup_EarnedItems, Popup_EarnedRewards and
        /// Popup_FullSuitAnim are called.
        /// </summary>
        public void Popup_Default() => _popup.PostStateMachineEvent("default");
        
        public void Popup_EarnedItems() => _popup.PostStateMachineEvent("earnedItems");
        
        public void Popup_EarnedRewards() => _popup.PostStateMachineEvent("earnedRewards");
        
        public void Popup_EndingAnim() => _popup.PostStateMachineEvent("endingAnim");
        
        public void Popup_FullSuitAnim() => _popup.PostStateMachineEvent("fullSuitAnim");
        
        public void ClaimBtn_Up() => _claimBtn.PostStateMachineEvent("up");
        
        public void CollectBtn_Up() => _collectBtn.PostStateMachineEvent("up");
        
        public void ContinueBtn_Up() => _continueBtn.PostStateMachineEvent("up");
        
        public void TapToContinueStates_HideAnim() => _tapToContinueStates.PostStateMachineEvent("hideAnim");
        
        public void TapToContinueStates_ShowAnim() => _tapToContinueStates.PostStateMachineEvent("showAnim");
        
        public void ConfetyAnim_HideConfety() => _confetyAnim.PostStateMachineEvent("hideConfety");
        
        public void ConfetyAnim_ShowConfety() => _confetyAnim.PostStateMachineEvent("showConfety");
        
        /// <summary>
        /// Parent nodes are looked up before their children, because the child lookups search
        /// within _popup, _tapToContinueStates, _confetyRT, _claimBtn and _collectBtn. The base
        /// method is called last.
        /// </summary>
        protected override void InitializeComponents()
        {
            _popup = _sceneObject.FindById<ControlNode>("popup");
            _tapToContinueStates = _sceneObject.FindById<ControlNode>("tapToContinueStates");
            _confetyRT = _sceneObject.FindById<RenderTargetNode>("confetyRT");
            _mascotCharacterHolder = _popup.FindById<ContainerNode>("mascotCharacterHolder");
            _clantastic1 = _popup.FindById<BitmapTextNode>("clantastic1");
            _clantastic2 = _popup.FindById<BitmapTextNode>("clantastic2");
            _newItemTxt = _popup.FindById<BitmapTextNode>("newItemTxt");
            _containerRewardIcons = _popup.FindById<ContainerNode>("containerRewardIcons");
            _itemIconHolder = _popup.FindById<ContainerNode>("itemIconHolder");
            _claimBtn = _popup.FindById<ButtonNode>("claimBtn");
            _yourRewardsTxt = _popup.FindById<BitmapTextNode>("yourRewardsTxt");
            _youCompletedTheSuitTxt = _popup.FindById<BitmapTextNode>("youCompletedTheSuitTxt");
            _incredibleTxt = _popup.FindById<BitmapTextNode>("incredibleTxt");
            _collectBtn = _popup.FindById<ButtonNode>("collectBtn");
            _continueBtn = _popup.FindById<ButtonNode>("continueBtn");
            _tapToContinueTxt = _tapToContinueStates.FindById<BitmapTextNode>("tapToContinueTxt");
            _confetyAnim = _confetyRT.FindById<ControlNode>("confetyAnim");
            _claimBtnTxt = _claimBtn.FindById<BitmapTextNode>("claimBtnTxt");
            _collectBtnTxt = _collectBtn.FindById<BitmapTextNode>("collectBtnTxt");
            base.InitializeComponents();
        }
    }
}
