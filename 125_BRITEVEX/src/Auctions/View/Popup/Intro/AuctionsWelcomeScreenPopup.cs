/*
 * View for the auction welcome popup. It binds the popup's scene nodes and wires the collect
 * button to close the popup with the Close result. On show it starts the popup animation together
 * with its welcome sound. The other methods let callers post each named state-machine event to the
 * popup, the button or the sound node directly.
 */
using Monosyne.Content;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using BRITEVEX.Auctions.View.Popup.Interface;
using BRITEVEX.Presenters.Presenter;
using Monosyne.Ext;

namespace BRITEVEX.Auctions.View.Popup.Intro
{
    [SceneResource("Auction/Popups/Welcome/sceneAuctionWelcome@.object", ScreenConstructor.Full)]
    public class AuctionsWelcomeScreenPopup : AuctionsPopupBase, IAuctionsWelcomeScreen, IPresenterView
    {
        public ControlNode _auctionWelcomePopup;
        public ContainerNode _itemDescriptionStyle;
        public ColorCorrectionNode _itemDescriptionColor;
        public ButtonNode _collectBtn;
        public BitmapTextNode _titleTxt;
        public ControlNode _welcomeSound;
        public MultilineBitmapTextNode _descriptionTxtStyle;
        public MultilineBitmapTextNode _descriptionTxtColor;
        public BitmapTextNode _btnTxtStartCollecting;

        public AuctionsWelcomeScreenPopup(ContainerNode node, IHierarchicContentManager contentManager)
            : base(node, contentManager, 10000)
        {
            // This line runs after the base constructor, so _collectBtn holds whatever was
            // assigned during base construction. A click on it ends the popup with the Close
            // result.
            ProcessCloseButton(_collectBtn, AuctionsPopupResult.Close);
        }

        /// <summary>
        /// Show goes to the popup and play to its sound node. Neither call returns anything to wait
        /// on, so the sound is not sequenced after the animation here.
        /// </summary>
        public override void OnShow()
        {
            AuctionWelcomePopup_Show();
            WelcomeSound_Play();
        }

        #region Components Methods


        public void AuctionWelcomePopup_Default()
        {
            _auctionWelcomePopup.PostStateMachineEvent("default");
        }

        public void AuctionWelcomePopup_Show()
        {
            _auctionWelcomePopup.PostStateMachineEvent("show");
        }

        public void AuctionWelcomePopup_Idle()
        {
            _auctionWelcomePopup.PostStateMachineEvent("idle");
        }

        public void AuctionWelcomePopup_Hide()
        {
            _auctionWelcomePopup.PostStateMachineEvent("hide");
        }

        /// <summary>
        /// Hover and up events go to the collect button itself. Clicking it closes the popup
        /// through the handler set in the constructor, not through these methods.
        /// </summary>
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

        public void WelcomeSound_Off()
        {
            _welcomeSound.PostStateMachineEvent("off");
        }

        public void WelcomeSound_Play()
        {
            _welcomeSound.PostStateMachineEvent("play");
        }

        protected override void InitializeComponents()
        {
            _auctionWelcomePopup = _sceneObject.FindById<ControlNode>("auctionWelcomePopup");
            _itemDescriptionStyle = _auctionWelcomePopup.FindById<ContainerNode>("itemDescriptionStyle");
            _itemDescriptionColor = _auctionWelcomePopup.FindById<ColorCorrectionNode>("itemDescriptionColor");
            _collectBtn = _auctionWelcomePopup.FindById<ButtonNode>("collectBtn");
            _titleTxt = _auctionWelcomePopup.FindById<BitmapTextNode>("titleTxt");
            _welcomeSound = _auctionWelcomePopup.FindById<ControlNode>("welcomeSound");
            // The two description texts live under different parents, one under the style
            // container and one under the color-correction node, so each lookup must follow its
            // own parent's lookup.
            _descriptionTxtStyle = _itemDescriptionStyle.FindById<MultilineBitmapTextNode>("descriptionTxtStyle");
            _descriptionTxtColor = _itemDescriptionColor.FindById<MultilineBitmapTextNode>("descriptionTxtColor");
            // The button label is found inside the collect button, which is why _collectBtn is
            // assigned first.
            _btnTxtStartCollecting = _collectBtn.FindById<BitmapTextNode>("btnTxtStartCollecting");

            base.InitializeComponents();
        }

        #endregion Components Methods
    }
}
