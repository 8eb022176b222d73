/*
 * Announces a multiplier prize that raises the board's completion prize. Unlike the coins popup,
 * both its buttons only close it with Unit.Nothing and do not collect. OnShow writes the won
 * percentage.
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
    /// The board's completion prize grew: the multiplier won, as a percentage ("+50%").
    /// </summary>
    [SceneResource("SnlGame/Popups/Surprise/sceneSnlSurpriseMultiplierPopup@.object")]
    public class SnakeMultiplierPrizePopup : BaseBoardCoinsPrizePopup
    {
        public ControlNode _popup;
        public BitmapTextNode _countTxt;
        public ButtonNode _playOnBtn;
        public ButtonNode _closeBtn;

        public SnakeMultiplierPrizePopup(ContainerNode node, IHierarchicContentManager contentManager)
            : base(node, contentManager)
        {
            // Close and play-on lead to the same result: nothing is collected here, since the
            // board controller updates the top panel's prize.
            HandleCloseButton(_closeBtn, Monosyne.Unit.Nothing);
            HandleCloseButton(_playOnBtn, Monosyne.Unit.Nothing);
        }

        public override void OnShow()
        {
            base.OnShow();
            _popup.PostStateMachineEvent("show");
            // The multiplier comes from the board-complete multiplier SKU data of the reward
            // shown.
            var multiplier = RewardModel.Sku.GetData<BoardCompleteMultiplierSkuDataDto>().multiplier;
            // The percent sign is added here and the text goes into the Plus_X format. A
            // multiplier of 50 becomes the argument "50%".
            _countTxt.TextLineRenderer.Text = string.Format(AppResources.Plus_X, $"{multiplier}%");
        }

        protected override void InitializeComponents()
        {
            // CountTxt and the buttons are children of "Popup", so it is found first.
            _popup = _sceneObject.FindById<ControlNode>("Popup");
            _countTxt = _popup.FindById<BitmapTextNode>("CountTxt");
            _playOnBtn = _popup.FindById<ButtonNode>("PlayOnBtn");
            _closeBtn = _popup.FindById<ButtonNode>("CloseBtn");
            base.InitializeComponents();
        }
    }
}
