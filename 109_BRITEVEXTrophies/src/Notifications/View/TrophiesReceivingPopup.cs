/*
 * Popup view for a received trophy, built from the scene resource named in the attribute.
 * InitializeComponents looks up the named scene nodes; most of them sit under rewardType,
 * collectBtnStates, closeBtnStates or additionalRewardState. A caller picks one of two flows,
 * additional reward or spins, and that flow wires the button clicks to handlers that post "dis" to
 * buttons and raise the public events. Every visual change is sent as a named state-machine event
 * to a scene node. In the spins flow, a collect click starts a transition, the scene's
 * "startSpinsProgress" event raises CollectSpins, and AnimateSpinsProgress then counts up the
 * balance and shows the close button.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Monosyne.Actions;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common;
using SF.Common.UI;
using SF.Common.Settings;
using BRITEVEX.Trophies.Api.Model;
using BRITEVEX.Trophies.Reward;

namespace BRITEVEX.Trophies.Notifications.View
{
    [SceneResource("Trophies/Popups/ReceivingPopup/sceneTrophyReceivingPopup.object")]
    public class TrophiesReceivingPopup : PopupV3<Monosyne.Unit>, ITrophiesReceivingPopup
    {
        #region Delegate
        /// <summary>
        /// Each event starts with an empty delegate, so raising it with no subscribers does not
        /// throw a null reference.
        /// </summary>
        public event Action CollectAdditionalSkuClicked = delegate { };
        public event Action CollectSpins = delegate { };
        public event Action CloseClicked = delegate { };
        public event Action SpinNowClicked = delegate { };
        #endregion
        private ITrophiesRewardView _trophiesRewardViewImplementation;

        #region Field
        /// <summary>
        /// The public node fields are assigned in InitializeComponents from scene ids. Each one is
        /// null until that lookup has run.
        /// </summary>
        public BitmapTextNode _yourReward;
        public ContainerNode _trophyImage;
        public ControlNode _trophiesStatus;
        public ControlNode _rewardType;
        public BitmapTextNode _trophyName;
        public ControlNode _collectBtnStates;
        public ControlNode _closeBtnStates;
        public ControlNode _popup;
        public ControlNode _coinsBounds;
        public BitmapTextNode _medalSpinAmount;
        public ControlNode _additionalRewardState;
        public ButtonNode _machineSpinBtn;
        public BitmapTextNode _machineSpinAmount;
        public ControlNode _counterSound;
        public BitmapTextNode _reward;
        public ButtonNode _collectBtn;
        public ButtonNode _closeBtn;
        public ControlNode _additionalRewardAmountState;
        public ContainerNode _cardPlaceholder;
        public BitmapTextNode _collectTxt;
        public BitmapTextNode _additionalRewardAmount;
        #endregion

        public TrophiesReceivingPopup(ContainerNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
        {
            // The constructor body already uses _trophyName, _trophyImage and _rewardType, so they
            // must be assigned by the time the base constructor returns. These lines replace the
            // nodes' ids, so any later lookup by id has to use the new values instead of
            // "trophyName" and "TrophyImage".
            _trophyName.Id = "dynamic_title";
            _trophyImage.Id = "dynamic_image_placeholder";
            // Routes the "startSpinsProgress" event posted on rewardType to StartSpinProgress,
            // which raises CollectSpins.
            _rewardType.EventFilters.Add(new EventFilterByEventName("startSpinsProgress", StartSpinProgress));
        }

        /// <summary>
        /// Returns the node found as "CoinsBounds". It is looked up as a ControlNode and returned
        /// as a ContainerNode.
        /// </summary>
        public ContainerNode CoinsTarget
        {
            get { return _coinsBounds; }
        }

        public void CustomizeShare(SettingProperty<bool> shareChecked)
        {
        }

        #region FlowMelds
        /// <summary>
        /// The close and collect buttons both go to the same handler, and the close state is shown
        /// straight away. Each call adds the handlers again, so this method is meant to be called
        /// once per popup, and not together with SetSpinsRewardFlow.
        /// </summary>
        public void SetAdditionalSkuRewardFlow()
        {
            _closeBtn.Clicked += HandleCollectAdditionalSkuClick;
            _collectBtn.Clicked += HandleCollectAdditionalSkuClick;

            CloseBtnStates_ShowClose();
        }

        /// <summary>
        /// Close raises CloseClicked and the spin button raises SpinNowClicked. Collect raises no
        /// event by itself; it only starts the transition. The close state is not shown here,
        /// because AnimateSpinsProgress shows it after counting.
        /// </summary>
        public void SetSpinsRewardFlow()
        {
            _closeBtn.Clicked += HandleCloseClick;
            _collectBtn.Clicked += HandleCollectSpinsClick;
            _machineSpinBtn.Clicked += HandleSpinNowClicked;
        }
        #endregion

        public void AddIcon(AbstractNode icon)
        {
            _trophyImage.AddChild(icon);
        }

        public void SetTitle(string title)
        {
            _trophyName.TextRenderer.Text = title;
        }

        /// <summary>
        /// Maps each trophy tier to one trophiesStatus event. Any enum value outside the four
        /// handled cases throws ArgumentOutOfRangeException.
        /// </summary>
        public void SetType(TrophiesType index)
        {
            switch (index)
            {
                case TrophiesType.Bronze:
                    TrophiesStatus_Bronze();
                    break;
                case TrophiesType.Silver:
                    TrophiesStatus_Silver();
                    break;
                case TrophiesType.Gold:
                    TrophiesStatus_Gold();
                    break;
                case TrophiesType.Purple:
                    TrophiesStatus_Purple();
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(index), index, null);
            }
        }

        #region Handle
        /// <summary>
        /// Each handler posts "dis" to the buttons involved before raising its event.
        /// </summary>
        private void HandleCloseClick()
        {
            CloseBtn_Dis();
            CloseClicked();
        }

        private void HandleCollectAdditionalSkuClick()
        {
            CloseBtn_Dis();
            CollectBtn_Dis();
            CollectAdditionalSkuClicked();
        }

        /// <summary>
        /// Raises no public event. CollectSpins follows later, when the rewardType node posts
        /// "startSpinsProgress" during or after the "medalSpinTransition" state.
        /// </summary>
        private void HandleCollectSpinsClick()
        {
            CollectBtn_Dis();
            CollectBtnStates_HideCollect();
            RewardType_MedalSpinTransition();
        }

        private void HandleSpinNowClicked()
        {
            CloseBtn_Dis();
            MachineSpinBtn_Dis();
            SpinNowClicked();
        }
        #endregion

        #region SpinsProgress
        private void StartSpinProgress()
        {
            CollectSpins();
        }

        /// <summary>
        /// Shows the balance as it was before the reward, then runs a counting action that is given
        /// the text nodes under the label, currentSpinBalance and 1500. For example, with
        /// currentSpinBalance 120 and rewardAmount 25.7, the floor is 25, so the label first reads
        /// 95 and the action receives 120. The ValueChanged handler is removed after the await, and
        /// only then is the close button state shown.
        /// </summary>
        public async Task AnimateSpinsProgress(int currentSpinBalance, double rewardAmount)
        {
            var newSpinsBalance = currentSpinBalance - (int) Math.Floor(rewardAmount);
            _machineSpinAmount.TextRenderer.Text = newSpinsBalance.ToString();
            // Collects the BitmapTextNode instances found under the spin label; the counting
            // action updates all of them.
            var list = _machineSpinAmount.FindByType<BitmapTextNode>();
            var incrementAction = new ObservableAnimateTextLabelLongValueAction(list, currentSpinBalance, 1500);
            incrementAction.ValueChanged += OnSpinAnimationProgressed;
            await _machineSpinAmount.StartActionAsync(incrementAction);
            incrementAction.ValueChanged -= OnSpinAnimationProgressed;

            CloseBtnStates_ShowClose();
        }

        /// <summary>
        /// Posts "on" to counterSound for each value change of the counter.
        /// </summary>
        private void OnSpinAnimationProgressed(long amount)
        {
            CounterSound_On();
        }

        public void ToggleSpinsButton(bool enabled)
        {
            if (enabled)
            {
                MachineSpinBtn_Up();
            }
            else
            {
                MachineSpinBtn_Dis();
            }
        }
        #endregion


        #region FromCardPopup

        /// <summary>
        /// The empty override replaces the base back-button handling, so the back button does
        /// nothing while this popup is open.
        /// </summary>
        protected override void OnBackButton()
        {
        }

        /// <summary>
        /// Invariant culture keeps the decimal separator a dot on every locale; for example, 2.5
        /// prints as "2.5" and not "2,5".
        /// </summary>
        public void SetRewardAmount(double count)
        {
            _additionalRewardAmount.TextRenderer.Text = count.ToString(CultureInfo.InvariantCulture);
        }

        public void SetRewardAmountVisible(bool visible)
        {
            if (visible)
            {
                AdditionalRewardAmountState_Show();
            }
            else
            {
                AdditionalRewardAmountState_Hide();
            }
        }

        /// <summary>
        /// Hides or shows the whole rewardType subtree directly, without a state-machine event.
        /// </summary>
        public void SetViewVisible(bool visible)
        {
            _rewardType.Visible = visible;
        }

        public void SetMedalsAmount(double count)
        {
            _medalSpinAmount.TextRenderer.Text = count.ToString(CultureInfo.InvariantCulture);
        }

        public void ShowMedals()
        {
            RewardType_MedalSpin();
        }

        public void ShowReward()
        {
            RewardType_AdditionalReward();
        }

        public void ShowMedalsWithReward()
        {
            RewardType_MedalSpinAndCards();
        }

        /// <summary>
        /// The children are copied to a list first because removing them while enumerating the live
        /// collection would change it mid-iteration. Afterwards the placeholder holds only the
        /// given node.
        /// </summary>
        public void AddRewardImage(AbstractNode node)
        {
            var childs = _cardPlaceholder.Children.ToList();
            foreach (var node1 in childs)
            {
                _cardPlaceholder.RemoveChild(node1);
            }

            _cardPlaceholder.AddChild(node);
        }

        public void ShowDefaultImage()
        {
            AdditionalRewardState_Default();
        }

        public void ShowCustomImage()
        {
            AdditionalRewardState_Cards();
        }
        #endregion
        #region StatesMachineCalls
/// <summary>
/// Each method below posts one named event to one scene node. The strings must match the event
/// names in that node's state machine, or the post has no visible effect.
/// </summary>
public void TrophiesStatus_Bronze()
        {
            _trophiesStatus.PostStateMachineEvent("bronze");
        }
        public void TrophiesStatus_Silver()
        {
            _trophiesStatus.PostStateMachineEvent("silver");
        }
        public void TrophiesStatus_Gold()
        {
            _trophiesStatus.PostStateMachineEvent("gold");
        }
        public void TrophiesStatus_Purple()
        {
            _trophiesStatus.PostStateMachineEvent("purple");
        }
        public void RewardType_MedalSpin()
        {
            _rewardType.PostStateMachineEvent("medalSpin");
        }
        public void RewardType_MedalSpinAndCards()
        {
            _rewardType.PostStateMachineEvent("medalSpinAndCards");
        }
        public void RewardType_AdditionalReward()
        {
            _rewardType.PostStateMachineEvent("additionalReward");
        }
        public void RewardType_MedalSpinTransition()
        {
            _rewardType.PostStateMachineEvent("medalSpinTransition");
        }
        public void RewardType_Coins()
        {
            _rewardType.PostStateMachineEvent("coins");
        }
        public void AdditionalRewardState_Default()
        {
            _additionalRewardState.PostStateMachineEvent("default");
        }
        public void AdditionalRewardState_Cards()
        {
            _additionalRewardState.PostStateMachineEvent("cards");
        }
        public void AdditionalRewardAmountState_Hide()
        {
            _additionalRewardAmountState.PostStateMachineEvent("hide");
        }
        public void AdditionalRewardAmountState_Show()
        {
            _additionalRewardAmountState.PostStateMachineEvent("show");
        }
        public void MachineSpinBtn_Up()
        {
            _machineSpinBtn.PostStateMachineEvent("up");
        }
        public void MachineSpinBtn_Dis()
        {
            _machineSpinBtn.PostStateMachineEvent("dis");
        }
        public void CounterSound_Off()
        {
            _counterSound.PostStateMachineEvent("off");
        }
        public void CounterSound_On()
        {
            _counterSound.PostStateMachineEvent("on");
        }
        public void CollectBtnStates_ShowCollect()
        {
            _collectBtnStates.PostStateMachineEvent("showCollect");
        }
        public void CollectBtnStates_HideCollect()
        {
            _collectBtnStates.PostStateMachineEvent("hideCollect");
        }
        public void CollectBtn_Up()
        {
            _collectBtn.PostStateMachineEvent("up");
        }
        public void CollectBtn_Dis()
        {
            _collectBtn.PostStateMachineEvent("dis");
        }
        public void CloseBtnStates_HideClose()
        {
            _closeBtnStates.PostStateMachineEvent("hideClose");
        }
        public void CloseBtnStates_ShowClose()
        {
            _closeBtnStates.PostStateMachineEvent("showClose");
        }
        public void CloseBtn_NoSoundHover()
        {
            _closeBtn.PostStateMachineEvent("noSoundHover");
        }
        public void CloseBtn_YesSoundHover()
        {
            _closeBtn.PostStateMachineEvent("yesSoundHover");
        }
        public void CloseBtn_Up()
        {
            _closeBtn.PostStateMachineEvent("up");
        }
        public void CloseBtn_Dis()
        {
            _closeBtn.PostStateMachineEvent("dis");
        }
        public void CloseBtn_Hidden()
        {
            _closeBtn.PostStateMachineEvent("hidden");
        }
        #endregion
        /// <summary>
        /// Top-level nodes are found on _sceneObject and the rest are searched inside their
        /// parents, so each parent must be assigned before its children are looked up. The id
        /// strings are matched exactly as written, including case, as in "CloseBtn" and "Reward".
        /// base.InitializeComponents runs only after every field is set.
        /// </summary>
        protected override void InitializeComponents()
        {
            _yourReward = _sceneObject.FindById<BitmapTextNode>("yourReward");
            _trophyImage = _sceneObject.FindById<ContainerNode>("TrophyImage");
            _trophiesStatus = _sceneObject.FindById<ControlNode>("trophiesStatus");
            _rewardType = _sceneObject.FindById<ControlNode>("rewardType");
            _trophyName = _sceneObject.FindById<BitmapTextNode>("trophyName");
            _collectBtnStates = _sceneObject.FindById<ControlNode>("collectBtnStates");
            _closeBtnStates = _sceneObject.FindById<ControlNode>("closeBtnStates");
            _popup = _sceneObject.FindById<ControlNode>("popup");
            _coinsBounds = _sceneObject.FindById<ControlNode>("CoinsBounds");
            // From here on, nodes are looked up inside rewardType, so this line depends on
            // _rewardType being assigned above.
            _medalSpinAmount = _rewardType.FindById<BitmapTextNode>("medalSpinAmount");
            _additionalRewardState = _rewardType.FindById<ControlNode>("additionalRewardState");
            _machineSpinBtn = _rewardType.FindById<ButtonNode>("machineSpinBtn");
            _machineSpinAmount = _rewardType.FindById<BitmapTextNode>("machineSpinAmount");
            _counterSound = _rewardType.FindById<ControlNode>("counterSound");
            _reward = _rewardType.FindById<BitmapTextNode>("Reward");
            _collectBtn = _collectBtnStates.FindById<ButtonNode>("collectBtn");
            _closeBtn = _closeBtnStates.FindById<ButtonNode>("CloseBtn");
            // Nested two levels deep: additionalRewardState must already be resolved from
            // rewardType.
            _additionalRewardAmountState = _additionalRewardState.FindById<ControlNode>("additionalRewardAmountState");
            _cardPlaceholder = _additionalRewardState.FindById<ContainerNode>("cardPlaceholder");
            _collectTxt = _collectBtn.FindById<BitmapTextNode>("collectTxt");
            _additionalRewardAmount = _additionalRewardAmountState.FindById<BitmapTextNode>("additionalRewardAmount");
            base.InitializeComponents();
        }
    }
}
