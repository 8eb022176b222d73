/*
 * Feature offer purchase popup over a Blast or Doors scene. It looks up its nodes by id, shows the
 * price on two alternative buy buttons, fills benefit indications such as coins and extra picks,
 * and swaps in a streamed background. Clicks on either buy button or on the close button are only
 * re-raised as events for a presenter to handle, while the back button closes the popup itself
 * with the Close result. The remaining public methods forward named events to node state machines.
 * Disposal raises Disposing before the base teardown and then releases the background image.
 */
using System;
using System.IO;
using ContentSystem.Scenes;
using BRITEVEX.FeatureOffer.Enum;
using BRITEVEX.FeatureOffer.Interfaces;
using BRITEVEX.FeatureOffer.View.FeatureOfferPopup;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;
using SF.Common.UI.Navigation.Contracts.TransitionTiming;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Shared.Benefits;
using ButtonNode = Monosyne.Scene.V3.Widgets.ButtonNode;
using ControlNode = Monosyne.Scene.V3.ControlNode;

namespace BRITEVEX.FeatureOffer.View
{
    [SceneResource("BlastGame/Popups/Offer/sceneBlastGameOfferPopup@.object", ScreenConstructor.Classic, SceneVersion.V3)]
    [MultiSceneResource(SceneVersion.V3, "BlastGame/Popups/Offer/sceneBlastGameOfferPopup@.object", "DoorsGame/Popups/Offer/sceneDoorsGameOfferPopup@.object")]
    public class FeatureOfferBuyPopup : PopupV3<FeatureOfferResult>,
        IFeatureOfferPopup,
        IFeatureOfferDynamicAssetsCustomizable,
        IFeatureOfferBenefitIndicationHolderView,
        IExtraPicksBenefitIndication,
        ISlotoCardsBenefitIndication,
        ISlotoClubBenefitIndication,
        ICoinsBenefitIndication,
        IHintsBenefitIndication,
        ISecondCurrencyBenefitIndication,
        IDoorsTicketsBenefitIndication
    {
        /// <summary>
        /// The values 0 and 1 match the positions of the Blast and Doors paths in the
        /// MultiSceneResource attribute.
        /// </summary>
        public const int SceneBlast = 0;
        public const int SceneDoors = 1;

        /// <summary>
        /// These fields are filled by InitializeComponents, not by the constructor body.
        /// </summary>
        public BitmapTextNode _topTxt;
        public BitmapTextNode _coinsTxt;
        public ButtonNode _buyCoinsBtnSB;
        public BitmapTextNode _extraPicksAmountTxt;
        public ControlNode _extraBenefitsBoxContainer;
        public ButtonNode _buyCoinsBtn;
        public ButtonNode _closeBtn;
        public ContainerNode _background;
        public BitmapTextNode _btnName;
        public ControlNode _backgroundContainer;
        public ControlNode _backgroundDefault;
        public ContainerNode _extraBenefitsBox;
        public BitmapTextNode _sbTxt;

        private readonly ImageStreamNode _backgroundImage;

        /// <summary>
        /// Each event starts with an empty handler, so it can be raised without a null check even
        /// when nothing has subscribed.
        /// </summary>
        public event Action Disposing = () => { };
        public event Action BuyClicked = () => { };
        public event Action<int> BuyClickedWithOptionId = _ => { };
        public event Action CloseClicked = () => { };
        
        public ContainerNode ExtraBenefitsContainer => _extraBenefitsBox;

        /// <summary>
        /// Builds a new snapshot-back behavior on every read.
        /// </summary>
        public IShowingBehavior<AbstractNode> ShowingBehavior =>
            SF.Common.UI.ViewContext.ShowingBehaviors<AbstractNode>.SnapshotBackShowingBehavior();
        
        public FeatureOfferBuyPopup(ContainerNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
        {
            // The fields used here are assigned only in InitializeComponents, so this relies on
            // that lookup having already run during the base constructor.
            _buyCoinsBtn.Clicked += OnBuyBtnClicked;
            _buyCoinsBtnSB.Clicked += OnBuyBtnClicked;
            _closeBtn.Clicked += OnCloseBtnClicked;

            // Created once and reused by every SetDynamicBackground call; it is disposed together
            // with the popup.
            _backgroundImage = new ImageStreamNode(Game);

            // The coins line stays hidden until SetCoinsAmount is called.
            HideCoinsAmountIndication();
        }

        private void HideCoinsAmountIndication()
        {
            _topTxt.Hidden = true;
            _coinsTxt.Hidden = true;
        }

        public void SetDefaultBackground()
        {
            _backgroundDefault.Hidden = false;
            _background.Hidden = true;
        }

        public void SetDynamicBackground(Stream backgroundStream)
        {
            _backgroundDefault.Hidden = true;
            _backgroundImage.SetStream(backgroundStream);

            // _background is shown again, as SetDefaultBackground may have hidden it.
            _background.Hidden = false;
            _background.AddChild(_backgroundImage);
        }

        public void SetPrice(string costWithSign)
        {
            // Both labels get the price, so it is correct whichever button SetSlotoBucksLabel
            // leaves showing.
            _btnName.TextLineRenderer.Text = costWithSign;
            _sbTxt.TextLineRenderer.Text = costWithSign;
        }

        public void SetSlotoBucksLabel(bool canBePurchasedBySlotoBucks)
        {
            // Exactly one buy button is shown: the SB button when the offer can be bought with
            // SlotoBucks, the regular one otherwise. Both Visible and Hidden are set for each
            // button.
            _buyCoinsBtn.Visible = !canBePurchasedBySlotoBucks;
            _buyCoinsBtn.Hidden = canBePurchasedBySlotoBucks;
            _buyCoinsBtnSB.Visible = canBePurchasedBySlotoBucks;
            _buyCoinsBtnSB.Hidden = !canBePurchasedBySlotoBucks;
        }

        public void SetHintsAmount(long amount)
        {
        }

        public void SetCoinsAmount(long amount)
        {
            ShowCoinsAmountIndication();
            // The amount is written to _topTxt only; _coinsTxt is just shown alongside it.
            _topTxt.TextLineRenderer.Text = amount.ToCommaSeparatedString();
        }

        private void ShowCoinsAmountIndication()
        {
            _topTxt.Hidden = false;
            _coinsTxt.Hidden = false;
        }

        public void SetExtraPicksAmount(int amount)
        {
            _extraPicksAmountTxt.TextLineRenderer.Text = amount.ToString();
        }

        public void SetDoorsTicketsAmount(int amount)
        {
            // Shares the extra picks text node, so this method and SetExtraPicksAmount overwrite
            // each other.
            _extraPicksAmountTxt.TextLineRenderer.Text = amount.ToString();
        }

        public void ShowSlotoClubIndication(double pointsAmount)
        {
        }

        public void HideSlotoClubIndication()
        {
        }

        public void SetRaffleTicketsReward(int silverTicketAmount, int goldenTicketAmount)
        {
        }

        public void HideRaffleTicketsIndication()
        {
        }

        public void ShowSlotoCards(int rareness, int count, int totalCount)
        {
        }

        public void HideSlotoCardsIndication()
        {
        }

        protected override void OnBackButton()
        {
            // Unlike the close button, which only raises CloseClicked, the back button closes the
            // popup directly with the Close result.
            DoClose(FeatureOfferResult.Close);
        }

        private void OnBuyBtnClicked()
        {
            BuyClicked();
        }
        
        private void OnCloseBtnClicked()
        {
            CloseClicked();
        }

        protected override void Dispose(bool disposing)
        {
            // Subscribers hear Disposing before the base teardown runs.
            if (disposing)
                Disposing();
            
            base.Dispose(disposing);

            // The image is released after the base teardown, and is skipped if it has already been
            // disposed by then.
            if (disposing && !_backgroundImage.IsDisposed)
            {
                _backgroundImage.Dispose();
            }
        }

        public void SetSecondCurrencyAmount(long amount)
        {
        }

        public void SetSecondCurrencyDiscount(long wasAmount, double discountPercentage)
        {
        }
        
        public void BuyCoinsBtn_NoSoundHover()
        {
            // These helpers post fixed event names to a node's state machine; each string must
            // match a name that state machine uses.
            _buyCoinsBtn.PostStateMachineEvent("noSoundHover");
        }

        public void BuyCoinsBtn_YesSoundHover()
        {
            _buyCoinsBtn.PostStateMachineEvent("yesSoundHover");
        }

        public void BuyCoinsBtn_Up()
        {
            _buyCoinsBtn.PostStateMachineEvent("up");
        }

        public void BuyCoinsBtn_Dis()
        {
            _buyCoinsBtn.PostStateMachineEvent("dis");
        }

        public void BuyCoinsBtnSB_NoSoundHover()
        {
            _buyCoinsBtnSB.PostStateMachineEvent("noSoundHover");
        }

        public void BuyCoinsBtnSB_YesSoundHover()
        {
            _buyCoinsBtnSB.PostStateMachineEvent("yesSoundHover");
        }

        public void BuyCoinsBtnSB_Up()
        {
            _buyCoinsBtnSB.PostStateMachineEvent("up");
        }

        public void BuyCoinsBtnSB_Dis()
        {
            _buyCoinsBtnSB.PostStateMachineEvent("dis");
        }

        public void ExtraBenefitsBoxContainer_ShowExtraBenefitsBox()
        {
            // Shows or hides the extra benefits box through a state machine event rather than
            // through the Hidden flag.
            _extraBenefitsBoxContainer.PostStateMachineEvent("ShowExtraBenefitsBox");
        }

        public void ExtraBenefitsBoxContainer_HideExtraBenefitsBox()
        {
            _extraBenefitsBoxContainer.PostStateMachineEvent("HideExtraBenefitsBox");
        }

        public void CloseBtn_NoSoundHover()
        {
            _closeBtn.PostStateMachineEvent("noSoundHover");
        }

        public void CloseBtn_YesSoundHover()
        {
            _closeBtn.PostStateMachineEvent("yesSoundHover");
        }

        public void CloseBtn_Up()
        {
            _closeBtn.PostStateMachineEvent("up");
        }

        protected override void InitializeComponents()
        {
            // All lookups run before base.InitializeComponents. Parents such as
            // backgroundContainer and both buy buttons must be found before the children looked up
            // inside them below.
            _backgroundContainer = _sceneObject.FindById<ControlNode>("backgroundContainer");
            _backgroundDefault = _sceneObject.FindById<ControlNode>("backgroundDefault");
            _buyCoinsBtn = _sceneObject.FindById<ButtonNode>("BuyCoinsBtn");
            _buyCoinsBtnSB = _sceneObject.FindById<ButtonNode>("BuyCoinsBtnSB");
            _topTxt = _sceneObject.FindById<BitmapTextNode>("TopTxt");
            _coinsTxt = _sceneObject.FindById<BitmapTextNode>("coinsTxt");
            _extraPicksAmountTxt = _sceneObject.FindById<BitmapTextNode>("ExtraPicksAmountTxt");
            _extraBenefitsBoxContainer = _sceneObject.FindById<ControlNode>("ExtraBenefitsBoxContainer");
            _closeBtn = _sceneObject.FindById<ButtonNode>("CloseBtn");
            _background = _backgroundContainer.FindById<ContainerNode>("background");
            _btnName = _buyCoinsBtn.FindById<BitmapTextNode>("BtnName");
            _sbTxt = _buyCoinsBtnSB.FindById<BitmapTextNode>("SbTxt");
            _extraBenefitsBox = _extraBenefitsBoxContainer.FindById<ContainerNode>("ExtraBenefitsBox");
            base.InitializeComponents();
        }
    }
}
