/*
 * Shows the reward popup after all items are found. Setup fills in the item count and animates the
 * base coin reward and any time bonus, and Collect passes the total to the OnCoinsRecieve handler
 * before closing. When the time bonus is positive, a scene event named AddTimeBonusReward on the
 * reward container restarts the coin counter so that it climbs from the base to the total. Setup
 * has to run before the collect button is pressed, because Collect pays out the total that Setup
 * stored.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ContentSystem.Scenes;
using Facebook.Common.Log;
using Monosyne;
using Monosyne.Content;
using Monosyne.Core;
using Monosyne.Events;
using Monosyne.Events.Filters;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common;
using SF.Common.UI;
using SF.Common.Utils;

namespace BRITEVEX.HiddenObject.UI
{
    [SceneResource("HO/Popup/RoundInfoPopups/sceneRewardPopup.object", ScreenConstructor.NONE, SceneVersion.Version3)]
    public class HiddenObjectAllItemsFoundPopup : PopupV3<Unit>
    {
        #region Const

        /// <summary>
        /// Name of the event that the time-bonus animation raises on the reward container; the
        /// filter added in Setup reacts to it.
        /// </summary>
        private const string TIME_BONUS_ANIMATION_EVENT_NAME = "AddTimeBonusReward";

        #endregion

        #region Fields

        /// <summary>
        /// Base reward plus time bonus from the last Setup call, paid out unrounded by Collect; it
        /// is zero until Setup runs.
        /// </summary>
        private double _coinsReward;

        #endregion

        #region Components

        public ContainerNode _reward;
        public ControlNode _coinsBounds;
        public BitmapTextNode _itemsValue;
        public ButtonNode _collectBtn;
        public BitmapTextNode _coinsValue;
        public ControlNode _timeBonusAnimation;
        public IReadOnlyCollection<RenderTargetNode> _rewardrtWayToGo;
        public IReadOnlyCollection<RenderTargetNode> _rewardrtWin;
        public BitmapTextNode _timeBonus;

        #endregion

        #region Constructor

        public HiddenObjectAllItemsFoundPopup(ContainerNode node, IHierarchicContentManager contentManager)
            : base(node, contentManager)
        {
            // _collectBtn must already be found when the base constructor returns, or this
            // subscription fails.
            _collectBtn.Clicked += () => Collect();
        }

        #endregion

        #region Events

        /// <summary>
        /// Receives the coin bounds node and the total reward, and Collect awaits the returned task
        /// before closing. With several subscribers, all of them run, but only the last one's task
        /// is awaited.
        /// </summary>
        public event Func<ContainerNode, double, Task> OnCoinsRecieve;

        #endregion

        #region Watchers

        public void Setup(double baseReward, double timeBonus, int itemsCount)
        {
            // Example: a base of 150 and a bonus of 30.4 store 180.4 here, while the counters show
            // 150 and 30.
            _coinsReward = baseReward + timeBonus;

            _itemsValue.TextRenderer.Text = string.Format("{0}", itemsCount);
            _coinsValue.AnimateLongValue((long)baseReward, 1000);
            // Banker's rounding for the bonus label: 2.5 shows 2 and 3.5 shows 4, while the cast
            // on the base value truncates it.
            _timeBonus.AnimateLongValue((long)Math.Round(timeBonus, MidpointRounding.ToEven), 1000);

            if (timeBonus > 0)
            {
                TimeBonusAnimation_Show();
                // At first the coin label counts only to the base. When the bonus animation
                // signals, the label is reset to the base and counts to the truncated total over
                // 2000 ms.
                _reward.EventFilters.Add(new EventFilterByEventName(TIME_BONUS_ANIMATION_EVENT_NAME,
                    () =>
                    {
                        _coinsValue.TextRenderer.Text = baseReward.ToString();
                        _coinsValue.AnimateLongValue((long)(baseReward + timeBonus), 2000);
                }));
            }
            else
            {
                TimeBonusAnimation_Hide();
            }
        }

        #endregion

        #region Internal

        /// <summary>
        /// The button stays disabled while the handler runs, so repeated presses cannot pay out
        /// twice; with no handler the popup closes at once.
        /// </summary>
        async void Collect()
        {
            _collectBtn.Disabled = true;

            if (OnCoinsRecieve != null)
            {
                await OnCoinsRecieve(_coinsBounds, _coinsReward);
            }

            _collectBtn.Disabled = false;

            DoClose(Unit.Nothing);
        }

        #endregion

        /// <summary>
        /// Empty, so the back button does nothing here and the popup closes only through Collect.
        /// </summary>
        protected override void OnBackButton()
        {
        }

        public void CollectBtn_NoSoundHover()
        {
            _collectBtn.PostStateMachineEvent("noSoundHover");
        }

        public void CollectBtn_YesSoundHover()
        {
            _collectBtn.PostStateMachineEvent("yesSoundHover");
        }

        public void CollectBtn_Click()
        {
            _collectBtn.PostStateMachineEvent("Click");
        }

        public void CollectBtn_Up()
        {
            _collectBtn.PostStateMachineEvent("up");
        }

        public void CollectBtn_Dis()
        {
            _collectBtn.PostStateMachineEvent("dis");
        }

        public void TimeBonusAnimation_Hide()
        {
            _timeBonusAnimation.PostStateMachineEvent("hide");
        }

        public void TimeBonusAnimation_Show()
        {
            _timeBonusAnimation.PostStateMachineEvent("Show");
        }

        /// <summary>
        /// Parents are found before their children: _itemsValue and the others come from _reward,
        /// and _timeBonus comes from _timeBonusAnimation.
        /// </summary>
        protected override void InitializeComponents()
        {
            _reward = _sceneObject.FindById<ContainerNode>("Reward");
            _coinsBounds = _sceneObject.FindById<ControlNode>("CoinsBounds");
            _itemsValue = _reward.FindById<BitmapTextNode>("ItemsValue");
            _collectBtn = _reward.FindById<ButtonNode>("CollectBtn");
            _coinsValue = _reward.FindById<BitmapTextNode>("CoinsValue");
            _timeBonusAnimation = _reward.FindById<ControlNode>("TimeBonusAnimation");
            _rewardrtWayToGo = _reward.FindAllById<RenderTargetNode>("rtWayToGo");
            _rewardrtWin = _reward.FindAllById<RenderTargetNode>("rtWin");
            _timeBonus = _timeBonusAnimation.FindById<BitmapTextNode>("TimeBonus");
            base.InitializeComponents();
        }
    }
}
