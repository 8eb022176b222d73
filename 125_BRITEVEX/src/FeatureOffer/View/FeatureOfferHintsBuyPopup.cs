/*
 * Presents a purchase offer popup for hints, bound to a scene object whose nodes are looked up by
 * id and driven through their state machines. InitializeComponents fills the public node fields.
 * The constructor then reads the buy label, wires both buy buttons and the close button to the
 * BuyClicked and CloseClicked events, and builds a plural resolver from the hint_plural_* texts in
 * the art. A caller feeds it through the benefit-indication interfaces: SetButton chooses which
 * buy button shows, SetHintsAmount and SetCoinsAmount fill the labels, and the handler
 * dictionaries let dynamic assets replace the background or texts by key. Dispose releases the
 * streamed background image and raises Disposing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ContentSystem.Scenes;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.FeatureOffer.Enum;
using BRITEVEX.FeatureOffer.Interfaces;
using BRITEVEX.FeatureOffer.View.FeatureOfferPopup;
using BRITEVEX.Localization.API.PluralText;
using BRITEVEX.Shared.Benefits;

namespace BRITEVEX.FeatureOffer.View
{
    [SceneResource("HO/Popup/Offer/sceneHOOfferPopup@.object", ScreenConstructor.SceneConstructor, SceneVersion.V3)]
    public class FeatureOfferHintsBuyPopup : PopupV3<FeatureOfferResult>,
        IFeatureOfferPopup,
        IFeatureOfferDynamicAssetsCustomizable,
        IFeatureOfferBenefitIndicationHolderView,
        IExtraPicksBenefitIndication,
        ISlotoCardsBenefitIndication,
        ISlotoClubBenefitIndication,
        ICoinsBenefitIndication,
        IHintsBenefitIndication,
        ISecondCurrencyBenefitIndication,
        IDoorsTicketsBenefitIndication,
        IFeatureOfferHintOfferDynamicAssetsCustomizable
    {
        /// <summary>
        /// Image node that receives a streamed background. It is created once in the constructor,
        /// added under _background when a dynamic background arrives, and disposed with the popup.
        /// </summary>
        private readonly ImageStreamNode _backgroundImage;
        private readonly string _buyButtonTemplateText;
        /// <summary>
        /// Resolver built from the art's hint_plural_* texts; SetHintsAmount asks it for the
        /// pattern that matches a given count.
        /// </summary>
        private readonly IPluralTextResolver _hintsTextResolver;
        /// <summary>
        /// Maps a dynamic-asset key to the method that applies its stream; the constructor
        /// registers only the "background" key, pointing at SetDynamicBackground.
        /// </summary>
        private readonly Dictionary<string, Action<Stream>> _customGraphicAssetsHandlers;
        /// <summary>
        /// Text asset handlers by key; it starts empty and is exposed through
        /// CustomTextsAssetsHandlers.
        /// </summary>
        private readonly Dictionary<string, Action<string>> _customTextsAssetsHandlers = new Dictionary<string, Action<string>>();
        /// <summary>
        /// Composite format whose {0} takes a plural category name, matching the node ids
        /// hint_plural_zero through hint_plural_other found under _texts.
        /// </summary>
        private const string HintPluralTemplate = "hint_plural_{0}";

        public Dictionary<string, Action<Stream>> CustomGraphicAssetsHandlers => _customGraphicAssetsHandlers;
        public Dictionary<string, Action<string>> CustomTextsAssetsHandlers => _customTextsAssetsHandlers;

        /// <summary>
        /// Each event starts with an empty handler so it can be raised without a null check.
        /// </summary>
        public event Action Disposing = () => { };
        public event Action BuyClicked = () => { };
        public event Action<int> BuyClickedWithOptionId = a => { };
        public event Action CloseClicked = () => { };

        /// <summary>
        /// Scene nodes are public and assigned by InitializeComponents from ids in the scene
        /// object; they stay null until that runs.
        /// </summary>
        public ControlNode _backgroundContainer;
        public ButtonNode _buyCoinsBtn;
        public ButtonNode _buyCoinsBtnSB;
        public BitmapTextNode _topTxt;
        public ControlNode _texts;
        public BitmapTextNode _extraPicksAmountTxt;
        public ControlNode _extraBenefitsBoxContainer;
        public ButtonNode _closeBtn;
        public ContainerNode _background;
        public BitmapTextNode _btnName;
        public BitmapTextNode _sbTxt;
        public BitmapTextNode _hint_plural_zero;
        public BitmapTextNode _hint_plural_one;
        public BitmapTextNode _hint_plural_two;
        public BitmapTextNode _hint_plural_few;
        public BitmapTextNode _hint_plural_many;
        public BitmapTextNode _hint_plural_other;
        public ContainerNode _extraBenefitsBox;


        /// <summary>
        /// The body reads _btnName, so the node lookups in InitializeComponents must already have
        /// run; when buyButtonText is null or empty, the label text already in the art becomes the
        /// template.
        /// </summary>
        public FeatureOfferHintsBuyPopup(ContainerNode node, IHierarchicContentManager contentManager, IPluralTextResolver textResolver, string buyButtonText = "") : base(node, contentManager)
        {
            _buyButtonTemplateText = string.IsNullOrEmpty(buyButtonText) ? _btnName.GetVisualText() : buyButtonText;

            // Both buy buttons raise the same BuyClicked event, so subscribers cannot tell from
            // the event alone which button was pressed.
            _buyCoinsBtn.Clicked += OnBuyBtnClicked;
            _buyCoinsBtnSB.Clicked += OnBuyBtnClicked;
            _closeBtn.Clicked += OnCloseBtnClicked;

            _backgroundImage = new ImageStreamNode(Game);
            _customGraphicAssetsHandlers = new Dictionary<string, Action<Stream>>
            {
                {
                    "background", SetDynamicBackground
                }
            };

            _hintsTextResolver = textResolver.InitFromArt(_texts, HintPluralTemplate);
        }

        public ContainerNode ExtraBenefitsContainer => _extraBenefitsBox;

        /// <summary>
        /// Returns a new snapshot-back showing behavior on every access rather than a cached one.
        /// </summary>
        public IShowingBehavior<AbstractNode> ShowingBehavior
            => SF.Common.UI.ViewContext.ShowingBehaviors<AbstractNode>.SnapshotBackShowingBehavior();

        public void SetDefaultBackground()
        {
            BackgroundContainer_DefaultImage();
        }

        /// <summary>
        /// Switches the container's state machine to its dynamic-image state before attaching the
        /// streamed image under _background.
        /// </summary>
        public void SetDynamicBackground(Stream backgroundStream)
        {
            BackgroundContainer_DynamicImage();

            _backgroundImage.SetStream(backgroundStream);
            _background.AddChild(_backgroundImage);
        }

        /// <summary>
        /// Exactly one buy button is shown: Visible and Hidden are set as opposites on each, and
        /// the price goes to the label of the visible one. For example, true writes the price into
        /// _sbTxt on _buyCoinsBtnSB and hides _buyCoinsBtn.
        /// </summary>
        public void SetButton(bool canBePurchaseWithSlotoBucks, string price)
        {
            _buyCoinsBtn.Visible = !canBePurchaseWithSlotoBucks;
            _buyCoinsBtn.Hidden = canBePurchaseWithSlotoBucks;

            _buyCoinsBtnSB.Visible = canBePurchaseWithSlotoBucks;
            _buyCoinsBtnSB.Hidden = !canBePurchaseWithSlotoBucks;

            if (canBePurchaseWithSlotoBucks)
            {
                _sbTxt.TextLineRenderer.Text = price;
            }
            else
            {
                _btnName.TextLineRenderer.Text = price;
            }
        }

        public void SetHintsAmount(long amount)
        {
            // The resolver returns the plural pattern for this count, and its {0} receives the
            // amount as formatted by ToCommaSeparatedString. For amount 1, the pattern resolved
            // for 1 is filled with that count.
            _extraPicksAmountTxt.TextLineRenderer.Text = String.Format(_hintsTextResolver.Resolve(amount), amount.ToCommaSeparatedString());
        }

        public void SetCoinsAmount(long amount)
        {
            _topTxt.TextLineRenderer.Text = amount.ToCommaSeparatedString();
        }

        /// <summary>
        /// The device back button closes the popup directly with FeatureOfferResult.Close, whereas
        /// the close button only raises CloseClicked and leaves closing to its subscribers.
        /// </summary>
        protected override void OnBackButton()
        {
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

        /// <summary>
        /// The image node and the Disposing event are handled only on an explicit dispose; the base
        /// class is disposed in either case.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _backgroundImage.Dispose();
                Disposing();
            }

            base.Dispose(disposing);
        }

        public void SetSecondCurrencyAmount(long amount)
        {
        }

        public void SetSecondCurrencyDiscount(long wasAmount, double discountPercentage)
        {
        }

        public void SetExtraPicksAmount(int amount)
        {
        }

        public void SetDoorsTicketsAmount(int amount)
        {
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

        /// <summary>
        /// These helpers post named events to the nodes' state machines; each string must match an
        /// event defined for that node in the scene.
        /// </summary>
        public void BackgroundContainer_DefaultImage()
        {
            _backgroundContainer.PostStateMachineEvent("defaultImage");
        }

        public void BackgroundContainer_DynamicImage()
        {
            _backgroundContainer.PostStateMachineEvent("dynamicImage");
        }

        public void BuyCoinsBtn_NoSoundHover()
        {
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

        /// <summary>
        /// Nested nodes are looked up under their parents, so each parent must be assigned before
        /// its children; base.InitializeComponents runs after every field is set.
        /// </summary>
        protected override void InitializeComponents()
        {
            _backgroundContainer = _sceneObject.FindById<ControlNode>("backgroundContainer");
            _buyCoinsBtn = _sceneObject.FindById<ButtonNode>("BuyCoinsBtn");
            _buyCoinsBtnSB = _sceneObject.FindById<ButtonNode>("BuyCoinsBtnSB");
            _topTxt = _sceneObject.FindById<BitmapTextNode>("TopTxt");
            _texts = _sceneObject.FindById<ControlNode>("texts");
            _extraPicksAmountTxt = _sceneObject.FindById<BitmapTextNode>("ExtraPicksAmountTxt");
            _extraBenefitsBoxContainer = _sceneObject.FindById<ControlNode>("ExtraBenefitsBoxContainer");
            _closeBtn = _sceneObject.FindById<ButtonNode>("CloseBtn");
            _background = _backgroundContainer.FindById<ContainerNode>("background");
            _btnName = _buyCoinsBtn.FindById<BitmapTextNode>("BtnName");
            _sbTxt = _buyCoinsBtnSB.FindById<BitmapTextNode>("SbTxt");
            _hint_plural_zero = _texts.FindById<BitmapTextNode>("hint_plural_zero");
            _hint_plural_one = _texts.FindById<BitmapTextNode>("hint_plural_one");
            _hint_plural_two = _texts.FindById<BitmapTextNode>("hint_plural_two");
            _hint_plural_few = _texts.FindById<BitmapTextNode>("hint_plural_few");
            _hint_plural_many = _texts.FindById<BitmapTextNode>("hint_plural_many");
            _hint_plural_other = _texts.FindById<BitmapTextNode>("hint_plural_other");
            _extraBenefitsBox = _extraBenefitsBoxContainer.FindById<ContainerNode>("ExtraBenefitsBox");
            base.InitializeComponents();
        }

        /// <summary>
        /// Expose the visual text of each plural-category node as it appears in the art.
        /// </summary>
        public string HintPluralZeroText => _hint_plural_zero.GetVisualText();
        public string HintPluralOneText => _hint_plural_one.GetVisualText();
        public string HintPluralTwoText => _hint_plural_two.GetVisualText();
        public string HintPluralFewText => _hint_plural_few.GetVisualText();
        public string HintPluralManyText => _hint_plural_many.GetVisualText();
        public string HintPluralOtherText => _hint_plural_other.GetVisualText();
    }
}
