/*
 * The reward popup scene. InitializeComponents finds the popup nodes by id. The presenter then
 * calls Subscribe, which resets the coin text to "+0", forwards collect-button clicks and turns
 * the popup's "startCounting" scene event into StartCounting. SetReward animates the coin text up
 * to the rounded reward. Disposal with disposing set to true raises Disposing before the base
 * cleanup.
 */
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Utils;
using SF.Common;
using SF.Common.UI;
using Monosyne.Content;
using BRITEVEX.Presenters.Presenter;
using System;
using System.Collections.Generic;
using SM.Scaling;

namespace BRITEVEX.DoubleMgap.View
{
    [SceneResource("LuckySpin/Popup/Reward/sceneRewardPopup.object")]
    public class DoublewMiniGameAfterPurchaseCollectRewardView : PopupV3<Unit>, IDoublewMiniGameAfterPurchaseCollectRewardView
    {
        public ControlNode _coinsBounds;
        public ContainerNode _popup;
        public BitmapTextNode _txtCoinstxtCoins;
        public BitmapTextNode _txtEnjoyCoinPrize;
        public ContainerNode _txtCoins;
        public ButtonNode _collectBtn;
        public IReadOnlyCollection<BitmapTextNode> _collectBtntxtCollect;

        public event Action Disposing = () => { };
        public event Action CollectClicked = () => { };
        public event Action StartCounting = () => { };

        public ContainerNode CoinsNode => _coinsBounds;

        public DoublewMiniGameAfterPurchaseCollectRewardView(ContainerNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
        {
        }

        public void Subscribe()
        {
            _txtCoinstxtCoins.TextRenderer.Text = "+0";
            // Each call adds another handler and another event filter, so calling Subscribe twice
            // raises each event twice.
            _collectBtn.Clicked += () =>
            {
                CollectClicked();
            };
            _popup.EventFilters.Add(new EventFilterByEventName("startCounting", () => StartCounting()));
        }

        public void SetReward(double finalReward)
        {
            // Math.Round rounds halves to even by default, so 2.5 becomes 2 and 3.5 becomes 4
            // before the value is animated with the "+{0}" format.
            _txtCoinstxtCoins.AnimateLongValue((long)Math.Round(finalReward), 1300, "+{0}");
        }

        public void ToggleBtn(bool enabled)
        {
            _collectBtn.Disabled = !enabled;
        }

        /// <summary>
        /// Overridden with an empty body, so back-button presses are ignored here.
        /// </summary>
        protected override void OnBackButton() { }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Raised only on explicit disposal, which lets the presenter unsubscribe before
                // the base cleanup.
                Disposing();
            }
            base.Dispose(disposing);
        }

        protected override void InitializeComponents()
        {
            _popup = _sceneObject.FindById<ContainerNode>("popup");
            _coinsBounds = _sceneObject.FindById<ControlNode>("CoinsBounds");
            _txtEnjoyCoinPrize = _popup.FindById<BitmapTextNode>("txtEnjoyCoinPrize");
            _txtCoins = _popup.FindById<ContainerNode>("txtCoins");
            _collectBtn = _popup.FindById<ButtonNode>("collectBtn");
            _txtCoinstxtCoins = _txtCoins.FindById<BitmapTextNode>("txtCoins");
            _collectBtntxtCollect = _collectBtn.FindAllById<BitmapTextNode>("txtCollect");
            base.InitializeComponents();
        }
        public void CollectBtn_Up()
        {
            _collectBtn.PostStateMachineEvent("up");
        }
    }
}
