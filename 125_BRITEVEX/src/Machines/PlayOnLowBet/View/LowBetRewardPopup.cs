/*
 * Drives the low-bet reward popup scene. It looks up its titles, reward text and two buttons under
 * the PlayOnLowBet node, and shows a coin amount with comma grouping. It also forwards hover and
 * release events to each button's state machine. Both the close and the collect button are wired
 * to close the popup, and the collect button is also returned as the start node for a coin
 * animation.
 */
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;

namespace BRITEVEX.Machines.PlayOnLowBet.View
{
    [SceneResource("Popups/PlayOnLowBet/scenePlayOnLowBet@.object")]
    public class LowBetRewardPopup : PopupV3<Unit>
    {
        public ControlNode _playOnLowBet;
        public BitmapTextNode _txtTitleTwo;
        public BitmapTextNode _txtTitle;
        public BitmapTextNode _coinsReward;
        public ButtonNode _btnClose;
        public ButtonNode _btnCollect;
        public BitmapTextNode _txtCollect;

        /// <summary>
        /// HandleCloseButton receives the button fields, so InitializeComponents must have filled
        /// them before this body runs.
        /// </summary>
        public LowBetRewardPopup(ContainerNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
        {
            HandleCloseButton(_btnClose);
            HandleCloseButton(_btnCollect);
        }

        public void SetCoins(double coins)
        {
            // A value such as 1500000 is shown in comma-separated form.
            _coinsReward.TextRenderer.Text = coins.ToCommaSeparatedString();
        }
        
        public AbstractNode CoinAnimationStartNode => _btnCollect;

        /// <summary>
        /// Each NoSoundHover and YesSoundHover pair posts hover events that differ only by event
        /// name, and each Up method posts the release event.
        /// </summary>
        public void BtnClose_NoSoundHover()
        {
            _btnClose.PostStateMachineEvent("noSoundHover");
        }
        
        public void BtnClose_YesSoundHover()
        {
            _btnClose.PostStateMachineEvent("yesSoundHover");
        }

        public void BtnClose_Up()
        {
            _btnClose.PostStateMachineEvent("up");
        }

        public void BtnCollect_NoSoundHover()
        {
            _btnCollect.PostStateMachineEvent("noSoundHover");
        }
        
        public void BtnCollect_YesSoundHover()
        {
            _btnCollect.PostStateMachineEvent("yesSoundHover");
        }

        public void BtnCollect_Up()
        {
            _btnCollect.PostStateMachineEvent("up");
        }

        protected override void InitializeComponents()
        {
            // Every other node is searched under PlayOnLowBet, while txtCollect is searched inside
            // the collect button.
            _playOnLowBet = _sceneObject.FindById<ControlNode>("PlayOnLowBet");
            _txtTitleTwo = _playOnLowBet.FindById<BitmapTextNode>("txtTitleTwo");
            _txtTitle = _playOnLowBet.FindById<BitmapTextNode>("txtTitle");
            _coinsReward = _playOnLowBet.FindById<BitmapTextNode>("coinsReward");
            _btnClose = _playOnLowBet.FindById<ButtonNode>("btnClose");
            _btnCollect = _playOnLowBet.FindById<ButtonNode>("btnCollect");
            _txtCollect = _btnCollect.FindById<BitmapTextNode>("txtCollect");
            
            // The base step runs only after all fields have been assigned.
            base.InitializeComponents();
        }
    }
}
