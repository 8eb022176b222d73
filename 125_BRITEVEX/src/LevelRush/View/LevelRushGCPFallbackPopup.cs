/*
 * Drives a gift-notification popup scene. Component initialization resolves the notification node
 * and its children by id. The constructor then puts the notification into its static state and
 * registers the Okay button as the close button. Callers switch the logo between its two variants,
 * or drive the button states, through methods that each post one named state-machine event.
 */
using ContentSystem.Scenes;
using SF.Common.UI;

namespace BRITEVEX.LevelRush.View
{
    using Monosyne;
    using Monosyne.Content;
    using Monosyne.Ext;
    using Monosyne.Scene.V3;
    using Monosyne.Scene.V3.Widgets;

    [SceneResource(
        path: @"LevelRush/Popups/GiftNotification/sceneGiftNotification.object",
        constructor: ScreenConstructor.LevelRush,
        sceneVersion: SceneVersion.V2
        )]
    public class LevelRushGCPFallbackPopup : PopupV3<Unit>
    {
        public ControlNode _giftNotification;
        public ControlNode _ballinkoLogo;
        public MultilineBitmapTextNode _txtBallinkoWaiting;
        public BitmapTextNode _txtLevelRush;
        public ButtonNode _btnOkay;
        public BitmapTextNode _txtOkay;

        /// <summary>
        /// Posting "static" sets the notification's state before the close handler is attached.
        /// Both steps use fields that only InitializeComponents fills, so it must already have run.
        /// </summary>
        public LevelRushGCPFallbackPopup(ContainerNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
        {
            this.GiftNotification_Static();
            this.HandleCloseButton(this._btnOkay);
        }

        /// <summary>
        /// The hit state is just the logo's second variant, and BallinkoLogo_BallinkoLogo posts the
        /// event for the plain variant.
        /// </summary>
        public void SetHitState()
        {
            this.BallinkoLogo_BallinkoLogoV2();
        }

        public void GiftNotification_Empty()
        {
            this._giftNotification.PostStateMachineEvent("empty");
        }

        public void GiftNotification_Static()
        {
            this._giftNotification.PostStateMachineEvent("static");
        }

        public void BallinkoLogo_BallinkoLogo()
        {
            this._ballinkoLogo.PostStateMachineEvent("ballinkoLogo");
        }

        public void BallinkoLogo_BallinkoLogoV2()
        {
            this._ballinkoLogo.PostStateMachineEvent("ballinkoLogoV2");
        }

        public void BtnOkay_NoSoundHover()
        {
            this._btnOkay.PostStateMachineEvent("noSoundHover");
        }

        public void BtnOkay_YesSoundHover()
        {
            this._btnOkay.PostStateMachineEvent("yesSoundHover");
        }

        public void BtnOkay_Up()
        {
            this._btnOkay.PostStateMachineEvent("up");
        }

        protected override void InitializeComponents()
        {
            // Lookups cascade: the notification comes from the scene, four nodes come from the
            // notification, and the Okay label comes from inside the button. So _btnOkay must be
            // found before _txtOkay.
            this._giftNotification = this._sceneObject.FindById<ControlNode>("giftNotification");
            this._ballinkoLogo = this._giftNotification.FindById<ControlNode>("ballinkoLogo");
            this._txtBallinkoWaiting = this._giftNotification.FindById<MultilineBitmapTextNode>("txtBallinkoWaiting");
            this._txtLevelRush = this._giftNotification.FindById<BitmapTextNode>("txtLevelRush");
            this._btnOkay = this._giftNotification.FindById<ButtonNode>("btnOkay");
            this._txtOkay = this._btnOkay.FindById<BitmapTextNode>("txtOkay");
            base.InitializeComponents();
        }
    }
}
