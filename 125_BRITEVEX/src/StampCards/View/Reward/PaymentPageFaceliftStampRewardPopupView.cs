/*
 * Popup view for a completed stamp reward: it groups the generated event methods into steps a
 * presenter calls, writes reward numbers into text nodes and closes with a
 * StampCardCompletePopupResult. The constructor adds an event filter to the card container so the
 * scene's "increaseAmount" event raises GoldenAmountIncreased, and Dispose clears the container's
 * filters before base disposal. The constructor reads _stampCardContainer, so that field must
 * already be resolved when the base constructor returns. Shown, GoldenAmountIncreased and
 * Disposing tell listeners when the popup appears, when the golden amount rises and when it is
 * torn down.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common;
using SF.Common.UI;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.StampCards.Api;
using BRITEVEX.StampCards.View.Reward.Interfaces;

namespace BRITEVEX.StampCards.View.Reward
{
    [SceneResource("StampCards/Popups/StampReward/sceneStampReward@.object")]
    public partial class PaymentPageFaceliftStampRewardPopupView : PopupV3<StampCardCompletePopupResult>, IStampRewardDynamicStamps, IPresenterView, IStampRewardPopup
    {
        /// <summary>
        /// Supplies the FramePulse that drives the reward count-up in SetRewardAnimated.
        /// </summary>
        private readonly Game _game;


        public PaymentPageFaceliftStampRewardPopupView(ContainerNode rootNode, IHierarchicContentManager contentManager, Game game) : base(rootNode, contentManager)
        {
            _game = game;
            // When the card container emits an event named "increaseAmount", this filter invokes
            // GoldenAmountIncreased.
            _stampCardContainer.EventFilters.Add(new EventFilterByEventName("increaseAmount", () => GoldenAmountIncreased?.Invoke()));
        }

        #region Partial components
        public Monosyne.Scene.V3.Widgets.ButtonNode _btnCollect;
        public Monosyne.Scene.V3.BitmapTextNode _txtCoin;
        public Monosyne.Scene.V3.BitmapTextNode _multiplierTxt;
        public Monosyne.Scene.V3.Widgets.ButtonNode _btnClose;
        /// <summary>
        /// Every label with the id "txtCoins" is in this collection and SetRewardText updates them
        /// together.
        /// </summary>
        public IReadOnlyCollection<BitmapTextNode> _stampCardContainertxtCoins;
        public MultilineBitmapTextNode _txtYouEarnedtxtYouEarned;
        public BitmapTextNode _btnCollectbtnCollect;
        public ControlNode _stampReward;
        public ControlNode _coinsBounds;
        public ContainerNode _placeForStamp;
        public ControlNode _stampCardContainer;
        public ControlNode _txtYouEarned;
        public SpriteNode _txtSweet;
        public MultilineBitmapTextNode _txtCompletedStamp;
        #endregion

        #region Interface members
        #region Interface implementation IStampRewardDynamicStamps
        public ContainerNode StampsContainer => _placeForStamp;
        #endregion

        #region Interface implementation IStampRewardPopup
        /// <summary>
        /// Returns the concrete view so holders of the interface can reach its full API.
        /// </summary>
        public PaymentPageFaceliftStampRewardPopupView Popup => this;

        public ButtonNode CloseButton => _btnClose;

        public ButtonNode CollectButton => _btnCollect;
        #endregion
        #endregion



        #region Popup overrides

        public override void OnShow()
        {
            base.OnShow();
            // Shown is raised only after the base show logic has run.
            Shown?.Invoke();
        }

        #endregion

        #region Methods
        public void ShowTitleText()
        {
            // The root node enters the StampCard state before the title's show animation is
            // posted.
            StampReward_StampCard();
            StampCardContainer_ShowTxtSweet();
        }

        public void ScaleTitleText()
        {
            StampCardContainer_ScaleTxtSweet();
        }

        public void DisappearTitleText()
        {
            StampCardContainer_DisappearTxtSweet();
        }

        public void ShowReward(StampType type)
        {
            // Only Regular uses the plain pop-up; any other type, such as Golden, uses the
            // multiplier variant.
            if (type == StampType.Regular)
            {
                StampCardContainer_PopUpReward();
                return;
            }
            StampCardContainer_PopUpRewardMultiplier();
        }

        public void SetRewardMultiplier(double multiplier)
        {
            // Example: 1.25 gives (1.25 − 1) × 100 = 25, shown as "+25%". Rounding to 10 decimals
            // before Ceiling removes floating-point noise: 1.1 yields 10.000000000000009, which
            // Ceiling alone would turn into 11, whereas rounding first gives 10. Inputs below 1
            // are raised to 1 and show "+0%", and 1.255 becomes 25.5, which is shown as "+26%".
            var finalMultiplier = Math.Ceiling(Math.Round((Math.Max(multiplier, 1) - 1) * 100, 10))
                .ToString(CultureInfo.InvariantCulture);
            _multiplierTxt.TextRenderer.Text = "+" + finalMultiplier + "%";
        }

        public void SetRewardDelta(double delta)
        {
            // Writes into the same _multiplierTxt node as SetRewardMultiplier, so the last call
            // wins; the delta is shown comma-separated with no percent sign.
            _multiplierTxt.TextRenderer.Text = "+" + delta.ToCommaSeparatedString();
        }

        public void ShowReward()
        {
            StampCardContainer_PopUpReward();
        }

        public void ClosePopup(StampCardCompletePopupResult result)
        {
            DoClose(result);
        }

        public Task SetRewardAnimated(double baseValue, double targetValue, float timeMs)
        {
            // The animator, driven by the game's FramePulse, passes intermediate values from
            // baseValue towards targetValue to SetRewardText.
            var animator = new Monosyne.Ext.Utils.ProgressAnimator(_game.FramePulse, baseValue,
                val => SetRewardText(val));
            animator.Animate(targetValue, timeMs);
            // The returned task is a separate timer of the same length, so awaiting it waits
            // timeMs rather than waiting for the animator itself.
            return Task.Delay(TimeSpan.FromMilliseconds(timeMs));
        }

        public void ShowEarnedType(StampType type)
        {
            // This tests Golden, whereas ShowReward tests Regular, so any other type gets the
            // regular text here but the multiplier pop-up there.
            if (type == StampType.Golden)
            {
                TxtYouEarned_Gold();
            }
            else
            {
                TxtYouEarned_Regular();
            }
        }

        #region Methods IStampRewardDynamicStamps
        public ContainerNode BalanceContainer => _coinsBounds;
        #endregion
        #endregion
        public void SetRewardText(double reward)
        {
            foreach (var stampCardContainerTxtCoin in _stampCardContainertxtCoins)
            {
                // Coin labels are set through TextLineRenderer, while the multiplier label uses
                // TextRenderer.
                stampCardContainerTxtCoin.TextLineRenderer.Text = reward.ToCommaSeparatedString();
            }
        }

        #region Event handlers
        /// <summary>
        /// Each event starts with an empty handler, so invoking it with no subscribers does
        /// nothing.
        /// </summary>
        public event Action Disposing = () => { };
        public event Action Shown = () => { };
        public event Action GoldenAmountIncreased = () => { };
        #endregion

        #region Dispose pattern
        protected override void Dispose(bool disposing)
        {
            // The filters are cleared before base disposal, so the "increaseAmount" filter stops
            // raising GoldenAmountIncreased.
            _stampCardContainer.EventFilters.Clear();
            base.Dispose(disposing);
            if (disposing)
            {
                // Disposing is raised only on explicit disposal, after the base has disposed.
                Disposing?.Invoke();
            }
        }
        #endregion
    }
}
