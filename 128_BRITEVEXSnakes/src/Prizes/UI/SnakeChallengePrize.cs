/*
 * Drives the challenge-finished popup: it binds named nodes of its scene, counts up the coin
 * reward when shown, and offers methods that each post one event name to a node's state machine.
 * InitializeComponents fills the node fields that the constructor body and OnShow read. OnShow
 * runs base.OnShow before the coin count starts.
 */
using SF.Common.UI;
using BRITEVEX.BoardGame.Model.Dto.Rewards.SkuData;
using BRITEVEX.BoardGame.View;
using BRITEVEX.TextResources;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;

namespace BRITEVEX.Snakes.Prizes.UI
{
    [SceneResource("SnlGame/Popups/ChallengeFinished/sceneSnlChallengeFinishedPopup@.object")]
    public class SnakeChallengePrize : BaseBoardCoinsPrizePopup
    {
        public ControlNode _popup;
        public ControlNode _greatSucsessSound;
        public BitmapTextNode _rewardAmountTxt;
        public ButtonNode _collectAndPlayBtn;
        public ButtonNode _closeBtn;
        public ContainerNode _containerCoinsAnimation;

        public SnakeChallengePrize(ContainerNode node, IHierarchicContentManager contentManager)
            : base(node, contentManager)
        {
            // Both buttons go through HandleCollectButton, so the close button is handled the same
            // way as collect-and-play and not as a plain close.
            HandleCollectButton(_closeBtn);
            HandleCollectButton(_collectAndPlayBtn);
        }

        public override ContainerNode CoinsAnimationContainerNode => _containerCoinsAnimation;

        public override void OnShow()
        {
            base.OnShow();
            // The amount is the reward SKU read as coin data; it is handed to the base counting
            // routine with the target text node and the win-amount format.
            ShowCoinsCounting(RewardModel.Sku.GetData<CoinsSkuDataDto>().amount, _rewardAmountTxt, AppResources.Snake_FinalPrize_WinAmount);
        }

        /// <summary>
        /// Each event name posted here must match an event in the scene's state machine for that
        /// node.
        /// </summary>
        public void Popup_Show()
        {
            _popup.PostStateMachineEvent("show");
        }
        public void Popup_Hide()
        {
            _popup.PostStateMachineEvent("hide");
        }
        public void CollectAndPlayBtn_Up()
        {
            _collectAndPlayBtn.PostStateMachineEvent("up");
        }
        public void CloseBtn_Up()
        {
            _closeBtn.PostStateMachineEvent("up");
        }
        public void GreatSucsessSound_Off()
        {
            _greatSucsessSound.PostStateMachineEvent("off");
        }
        public void GreatSucsessSound_Play()
        {
            _greatSucsessSound.PostStateMachineEvent("play");
        }
        protected override void InitializeComponents()
        {
            // Popup is looked up first because the text, buttons and coin container are searched
            // under it; base.InitializeComponents runs only after every field is set.
            _popup = _sceneObject.FindById<ControlNode>("Popup");
            _greatSucsessSound = _sceneObject.FindById<ControlNode>("GreatSucsessSound");
            _rewardAmountTxt = _popup.FindById<BitmapTextNode>("RewardAmountTxt");
            _collectAndPlayBtn = _popup.FindById<ButtonNode>("CollectAndPlayBtn");
            _closeBtn = _popup.FindById<ButtonNode>("CloseBtn");
            _containerCoinsAnimation = _popup.FindById<ContainerNode>("containerCoinsAnimation");
            base.InitializeComponents();
        }
    }
}
