/*
 * Binds the purchase popup scene to the popup view interface, on top of the shared popup base. The
 * constructor wires the buy button to BuyClicked, posts the show event to the popup node and wires
 * the close button. The close button and the back button both end the popup through Close with
 * DashesPopupResult.Close, which passes the result to DoClose. InfoHolder exposes the container
 * that receives the custom image.
 */
using System;
using Monosyne.Scene.V3;
using Monosyne.Content;
using Monosyne.Ext;
using BRITEVEX.Dashes.Common;
using BRITEVEX.Dashes.Common.View;
using SF.Common.UI;
using ContentSystem.Scenes;


namespace BRITEVEX.Dashes.Bar.View.PurchasePopup
{
    [SceneResource("Dashes/DashMaxPurchasePopup/sceneDashMaxPurchasePopup@.object", ScreenConstructor.ContentManager, SceneVersion.V19)]
    public class DashesBarPurchasePopupView :
        DashesPopupBase,
        IDashesBarPurchasePopupView
    {
        public ControlNode _purchasePopup;
        public ContainerNode _placeContainer;
        public MultilineBitmapTextNode _tittleTxt;
        public Monosyne.Scene.V3.Widgets.ButtonNode _buyBtn;
        public Monosyne.Scene.V3.Widgets.ButtonNode _buttonX;
        public BitmapTextNode _textCollectBtn;

        public DashesBarPurchasePopupView(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(rootNode, contentManager)
        {
            // The constructor body reads these node fields, so InitializeComponents must have
            // found them during base construction.
            _buyBtn.Clicked += () =>
            {
                BuyClicked();
            };

            // Posted once, on construction, to start the popup's show state.
            PurchasePopup_ShowPurchasePopup();

            _buttonX.Clicked += () =>
            {
                Close(DashesPopupResult.Close);
            };
        }

        public ContainerNode InfoHolder
        {
            get { return _placeContainer; }
        }

        public void SetPrice(string price)
        {
            // The label's current text is the format pattern: text "Buy for {0}" with price
            // "$4.99" becomes "Buy for $4.99", and text without {0} stays unchanged.
            _textCollectBtn.TextRenderer.Text = string.Format(_textCollectBtn.TextRenderer.Text, price);
        }

        public event Action BuyClicked = delegate { };

        /// <summary>
        /// The back button closes the popup with the same result as the X button.
        /// </summary>
        protected override void OnBackButton()
        {
            Close(DashesPopupResult.Close);
        }

        /// <summary>
        /// Single exit used by both close paths; the base DoClose receives the result.
        /// </summary>
        public void Close(DashesPopupResult result)
        {
            DoClose(result);
        }

        #region generated methods

        /// <summary>
        /// Triggers for the popup node's states and for the two buttons' hover and release events.
        /// </summary>
        public void PurchasePopup_Default()
        {
            _purchasePopup.PostStateMachineEvent("default");
        }
        public void PurchasePopup_ShowPurchasePopup()
        {
            _purchasePopup.PostStateMachineEvent("showPurchasePopup");
        }
        public void PurchasePopup_IdlePurchasePopup()
        {
            _purchasePopup.PostStateMachineEvent("idlePurchasePopup");
        }
        public void PurchasePopup_HidePurchasePopup()
        {
            _purchasePopup.PostStateMachineEvent("hidePurchasePopup");
        }

        public void BuyBtn_NoSoundHover()
        {
            _buyBtn.PostStateMachineEvent("noSoundHover");
        }
        public void BuyBtn_YesSoundHover()
        {
            _buyBtn.PostStateMachineEvent("yesSoundHover");
        }
        public void BuyBtn_Up()
        {
            _buyBtn.PostStateMachineEvent("up");
        }

        public void ButtonX_NoSoundHover()
        {
            _buttonX.PostStateMachineEvent("noSoundHover");
        }
        public void ButtonX_YesSoundHover()
        {
            _buttonX.PostStateMachineEvent("yesSoundHover");
        }
        public void ButtonX_Up()
        {
            _buttonX.PostStateMachineEvent("up");
        }

        #endregion

        #region InitializeComponents

        protected override void InitializeComponents()
        {
            _purchasePopup = _sceneObject.FindById<ControlNode>("purchasePopup");
            // Every other node is searched inside purchasePopup, and the label inside buyBtn, so
            // these lookups depend on the order here.
            _placeContainer = _purchasePopup.FindById<ContainerNode>("PlaceContainer");
            _tittleTxt = _purchasePopup.FindById<MultilineBitmapTextNode>("TittleTxt");
            _buyBtn = _purchasePopup.FindById<Monosyne.Scene.V3.Widgets.ButtonNode>("buyBtn");
            _buttonX = _purchasePopup.FindById<Monosyne.Scene.V3.Widgets.ButtonNode>("ButtonX");
            _textCollectBtn = _buyBtn.FindById<BitmapTextNode>("TextCollectBtn");

            base.InitializeComponents();
        }

        #endregion
    }
}
