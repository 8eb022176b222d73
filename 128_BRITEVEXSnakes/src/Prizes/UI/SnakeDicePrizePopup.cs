/*
 * Drives the surprise dice popup. It binds named nodes of its scene, and when shown it writes the
 * won move count into a description and a count label. Its public methods each post one fixed
 * event name to a node's state machine. Both buttons are routed through the base close handling
 * with no result value.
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
    [SceneResource("SnlGame/Popups/Surprise/sceneSnlSurpriseDicePopup@.object")]
    public class SnakeDicePrizePopup : BaseBoardCoinsPrizePopup
    {
        public ControlNode _popup;
        public ControlNode _surpriseSound;
        public MultilineBitmapTextNode _descriptionTxt;
        public RenderTargetNode _countContainer;
        public ButtonNode _playOnBtn;
        public ButtonNode _closeBtn;
        public BitmapTextNode _countTxt;

        public SnakeDicePrizePopup(ContainerNode node, IHierarchicContentManager contentManager)
            : base(node, contentManager)
        {
            // Close and play-on share HandleCloseButton with Monosyne.Unit.Nothing as the result,
            // so the two buttons are handled identically.
            HandleCloseButton(_closeBtn, Monosyne.Unit.Nothing);
            HandleCloseButton(_playOnBtn, Monosyne.Unit.Nothing);
        }

        public override void OnShow()
        {
            // Both texts use the same moves amount, read from the reward SKU as board-moves data
            // and formatted by ToCommaSeparatedString. This override writes only the two texts and
            // does not call base.OnShow.
            _descriptionTxt.TextBlockRenderer.Text = string.Format(AppResources.Snake_DicePrize_Description, RewardModel.Sku.GetData<BoardMovesSkuDataDto>().amount.ToCommaSeparatedString());
            _countTxt.TextLineRenderer.Text = string.Format(AppResources.Plus_X, RewardModel.Sku.GetData<BoardMovesSkuDataDto>().amount.ToCommaSeparatedString());
        }

        public void Popup_Show()
        {
            _popup.PostStateMachineEvent("show");
        }
        public void Popup_Hide()
        {
            _popup.PostStateMachineEvent("hide");
        }
        /// <summary>
        /// The event names posted by these methods must match events defined in the scene's state
        /// machines for each node.
        /// </summary>
        public void PlayOnBtn_Up()
        {
            _playOnBtn.PostStateMachineEvent("up");
        }
        public void CloseBtn_Up()
        {
            _closeBtn.PostStateMachineEvent("up");
        }
        public void SurpriseSound_Off()
        {
            _surpriseSound.PostStateMachineEvent("off");
        }
        public void SurpriseSound_Play()
        {
            _surpriseSound.PostStateMachineEvent("play");
        }
        protected override void InitializeComponents()
        {
            _popup = _sceneObject.FindById<ControlNode>("Popup");
            _surpriseSound = _sceneObject.FindById<ControlNode>("SurpriseSound");
            _descriptionTxt = _popup.FindById<MultilineBitmapTextNode>("DescriptionTxt");
            _countContainer = _popup.FindById<RenderTargetNode>("CountContainer");
            _playOnBtn = _popup.FindById<ButtonNode>("PlayOnBtn");
            _closeBtn = _popup.FindById<ButtonNode>("CloseBtn");
            // CountTxt is searched under CountContainer, not under Popup, so CountContainer has to
            // be found first.
            _countTxt = _countContainer.FindById<BitmapTextNode>("CountTxt");
            base.InitializeComponents();
        }
    }
}
