/*
 * Shows the coins won on a mid-board cell. The coin count rises in the amount text, and the coins
 * fly out of this popup's animation container. Collecting works through the base popup's handlers.
 */
using SF.Common.UI;
using BRITEVEX.BoardGame.Model.Dto.Rewards.SkuData;
using BRITEVEX.BoardGame.View;
using BRITEVEX.TextResources;
using Monosyne.Content;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;

namespace BRITEVEX.Snakes.Prizes.UI
{
    /// <summary>
    /// The coins won on a cell in the middle of the board; collecting them plays the coins' fly from the popup.
    /// </summary>
    [SceneResource("SnlGame/Popups/Surprise/sceneSnlSurpriseCoinsPopup@.object")]
    public class SnakeMidBoardCoinsPrizePopup : BaseBoardCoinsPrizePopup
    {
        public ControlNode _popup;
        public BitmapTextNode _rewardAmountTxt;
        public ButtonNode _collectBtn;
        public ButtonNode _closeBtn;
        public ContainerNode _containerCoinsAnimation;

        /// <summary>
        /// The buttons wired in the body come from InitializeComponents, so that lookup must
        /// already have run when this body runs.
        /// </summary>
        public SnakeMidBoardCoinsPrizePopup(ContainerNode node, IHierarchicContentManager contentManager)
            : base(node, contentManager)
        {
            // The close button is given the collect handler too, so closing this popup also
            // collects the coins.
            HandleCollectButton(_closeBtn);
            HandleCollectButton(_collectBtn);
        }

        /// <summary>
        /// Tells the base popup which node the coins' fly starts from.
        /// </summary>
        public override ContainerNode CoinsAnimationContainerNode => _containerCoinsAnimation;

        public override void OnShow()
        {
            // The base runs first, so RewardModel is read after the base's own show logic.
            base.OnShow();
            _popup.PostStateMachineEvent("show");
            // The coins amount from the reward's SKU data is counted up into the text, using the
            // snake final prize win-amount resource as its format.
            ShowCoinsCounting(RewardModel.Sku.GetData<CoinsSkuDataDto>().amount, _rewardAmountTxt, AppResources.Snake_FinalPrize_WinAmount);
        }

        protected override void InitializeComponents()
        {
            // The other nodes are looked up under "Popup", so this lookup must come first.
            _popup = _sceneObject.FindById<ControlNode>("Popup");
            _rewardAmountTxt = _popup.FindById<BitmapTextNode>("RewardAmountTxt");
            _collectBtn = _popup.FindById<ButtonNode>("CollectBtn");
            _closeBtn = _popup.FindById<ButtonNode>("CloseBtn");
            _containerCoinsAnimation = _popup.FindById<ContainerNode>("containerCoinsAnimation");
            // The base lookups run after this popup's own nodes are found.
            base.InitializeComponents();
        }
    }
}
