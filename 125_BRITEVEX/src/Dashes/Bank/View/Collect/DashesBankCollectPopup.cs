/*
 * Drives the bank collect popup scene: it locates its nodes, shows the won coin amount and turns a
 * collect click or back press into a single StartClosing event. Show and the wrapper methods only
 * post named events to the scene's state machines. Closing takes two steps: a StartClosing
 * listener calls Hide, which waits for the "hidePopup" event to be handled before DoClose ends the
 * popup with DashesPopupResult.Close.
 */
using System;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using BRITEVEX.Dashes.Common;
using BRITEVEX.Dashes.Common.View;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Dashes.Bank.View.Collect
{
    [SceneResource("Dashes/BonusBankCollectingPopup/SceneBonusBankCollectingPopup@.object")]
    public class DashesBankCollectPopup : DashesPopupBase, IDashesBankCollectPopup, IPresenterView
    {
        /// <summary>
        /// Public fields filled by InitializeComponents; each trailing comment gives the node's
        /// place in the scene.
        /// </summary>
        public ControlNode _bonusBankPopup; // Path: BonusBankPopup
        public BitmapTextNode _txtEnloyAll; // Path: BonusBankPopup/txtEnloyAll
        public ContainerNode _coinPrize; // Path: BonusBankPopup/CoinPrize
        public ButtonNode _collectBtn; // Path: BonusBankPopup/CollectBtn
        public BitmapTextNode _prizeTxt; // Path: BonusBankPopup/CoinPrize/prizeTxt
        public BitmapTextNode _collectBtnTxt; // Path: BonusBankPopup/CollectBtn/CollectBtnTxt
        /// <summary>
        /// Empty default delegate lets OnClosePopup raise the event with no subscriber.
        /// </summary>
        public event Action StartClosing = () => { };
        /// <summary>
        /// Set once and never cleared, so one instance can start closing only one time.
        /// </summary>
        private bool _isClosing;

        public DashesBankCollectPopup(ContainerNode node, Monosyne.Content.IHierarchicContentManager contentManager)
        : base(node, contentManager)
        {
            // Unsubscribed again in OnClosePopup after the first accepted click.
            _collectBtn.Clicked += OnClosePopup;
        }

        public void SetCoinsAmount(string amount)
        {
            // The amount arrives already formatted and is shown as given.
            _prizeTxt.ChangeText(amount);
        }

        /// <summary>
        /// Marks itself closing and detaches first, so repeated clicks or back presses during the hide raise
        /// StartClosing only once.
        /// </summary>
        private void OnClosePopup()
        {
            if (_isClosing)
                return;
            _isClosing = true;
            _collectBtn.Clicked -= OnClosePopup;

            StartClosing();
        }

        public void Show()
        {
            BonusBankPopup_ShowPopup();
        }

        public async void Hide()
        {
            // Awaiting the asynchronous event holds DoClose back until "hidePopup" has been
            // processed, so the popup closes only after that state change.
            await _bonusBankPopup.PostStateMachineEventAsync("hidePopup");

            DoClose(DashesPopupResult.Close);
        }

        protected override void OnBackButton()
        {
            // The back button takes the same guarded path as the collect button.
            OnClosePopup();
        }

        /// <summary>
        /// One state-machine event per wrapper. Show uses BonusBankPopup_ShowPopup, while Hide
        /// posts "hidePopup" through the awaitable call instead of BonusBankPopup_HidePopup.
        /// </summary>
        public void BonusBankPopup_Default()
        {
            _bonusBankPopup.PostStateMachineEvent("default");
        }
        public void BonusBankPopup_ShowPopup()
        {
            _bonusBankPopup.PostStateMachineEvent("showPopup");
        }
        public void BonusBankPopup_IdlePopup()
        {
            _bonusBankPopup.PostStateMachineEvent("idlePopup");
        }
        public void BonusBankPopup_HidePopup()
        {
            _bonusBankPopup.PostStateMachineEvent("hidePopup");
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

        protected override void InitializeComponents()
        {
            // Each child lookup starts from a node found on an earlier line, so the parents must
            // be resolved first; base.InitializeComponents runs last, once every field is set.
            _bonusBankPopup = _sceneObject.FindById<ControlNode>("BonusBankPopup");
            _txtEnloyAll = _bonusBankPopup.FindById<BitmapTextNode>("txtEnloyAll");
            _coinPrize = _bonusBankPopup.FindById<ContainerNode>("CoinPrize");
            _collectBtn = _bonusBankPopup.FindById<ButtonNode>("CollectBtn");
            _prizeTxt = _coinPrize.FindById<BitmapTextNode>("prizeTxt");
            _collectBtnTxt = _collectBtn.FindById<BitmapTextNode>("CollectBtnTxt");
            base.InitializeComponents();
        }
    }
}
