/*
 * Second currency offer popup. It binds scene nodes by id, turns its buy buttons, close button and
 * back button into events, and exposes setters for price, amount, discount, background and which
 * buy button is shown. The many empty setters satisfy offer and benefit interfaces whose
 * indications this popup does not display. The short state machine methods post named events to
 * single scene nodes.
 */
using System;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;
using SF.Common.UI.ViewContext;
using SF.Common.Utils;
using BRITEVEX.FeatureOffer.Enum;
using BRITEVEX.FeatureOffer.View.FeatureOfferPopup;
using BRITEVEX.Shared.Benefits;
using XLog;

namespace BRITEVEX.FeatureOffer.View
{
    [SceneResource("Gems/Popups/Offer/sceneGemsOfferPopup@.object")]
    public class FeatureOfferSecondCurrencyPopup : PopupV3<FeatureOfferResult>, IFeatureOfferPopup, IFeatureOfferBenefitIndicationHolderView
    {
        /// <summary>
        /// These node fields are assigned in InitializeComponents from the scene object. The
        /// constructor subscribes to the button fields, so they must already be bound when the base
        /// constructor returns.
        /// </summary>
        public ControlNode _backgroundContainer;
        public ControlNode _backgroundDefault;
        public ButtonNode _buyCoinsBtn;
        public ButtonNode _buyCoinsBtnSB;
        public ControlNode _sale;
        public ControlNode _was;
        public BitmapTextNode _centerTxt;
        public BitmapTextNode _txt_gemsAmount;
        public ControlNode _extraBenefitsBox;
        public ButtonNode _closeBtn;
        public ContainerNode _background;
        public MultilineBitmapTextNode _extraTextMore;
        public BitmapTextNode _saleTxt;
        public ContainerNode _texts;
        public BitmapTextNode _wasCoinsTxt;
        public SpriteNode _strikethrough;
        public BitmapTextNode _buyCoinsBtnBtnName;
        public BitmapTextNode _buyCoinsBtnSBBtnName;
        public BitmapTextNode _wasCoinsTxt_1;
        public BitmapTextNode _wasCoinsTxt_0;

        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(FeatureOfferSecondCurrencyPopup));
        
        /// <summary>
        /// Each event starts with an empty handler, so it can be raised without a null check even
        /// when nothing has subscribed.
        /// </summary>
        public event Action Disposing = () => { };
        public event Action BuyClicked = () => { };
        public event Action<int> BuyClickedWithOptionId = (a) => { };
        public event Action CloseClicked = () => { };

        private readonly IShowingBehavior<AbstractNode> _showingBehavior = new GenericShowingBehavior<AbstractNode> { Flags = ShowingBehaviorOptions.Fade, FadeSettings = { FadeCoefficient = 0.8f } };
        public IShowingBehavior<AbstractNode> ShowingBehavior => _showingBehavior;

        public ContainerNode ExtraBenefitsContainer => _extraBenefitsBox;

        public FeatureOfferSecondCurrencyPopup(ContainerNode node, Monosyne.Content.IHierarchicContentManager contentManager) : base(node, contentManager)
        {
            // Both buy buttons share one handler, so a click on either raises BuyClicked.
            _buyCoinsBtn.Clicked += OnBuyBtnClicked;
            _buyCoinsBtnSB.Clicked += OnBuyBtnClicked;
            _closeBtn.Clicked += OnCloseBtnClicked;
        }

        public override void OnShow()
        {
            base.OnShow();
            
            Log.Info("Popup appeared");
        }

        /// <summary>
        /// The back button is handled exactly like the close button, so subscribers see a single
        /// CloseClicked path.
        /// </summary>
        protected override void OnBackButton()
        {
            Log.Info("OnBackButton");
            OnCloseBtnClicked();
        }

        private void OnBuyBtnClicked()
        {
            Log.Info("OnBuyBtnClicked");
            
            BuyClicked();
        }

        private void OnCloseBtnClicked()
        {
            Log.Info("OnCloseBtnClicked");
            
            CloseClicked();
        }

        public void SetDefaultBackground()
        {
            _backgroundDefault.Hidden = false;
            _background.Hidden = true;
        }

        /// <summary>
        /// Shows the dynamic container in place of the default one and replaces its children, so a
        /// repeated call leaves only the newest image instead of stacking nodes.
        /// </summary>
        public void SetDynamicBackground(System.IO.Stream backgroundStream)
        {
            _backgroundDefault.Hidden = true;
            _background.Hidden = false;

            var imageStreamNode = new ImageStreamNode(Game);
            imageStreamNode.SetStream(backgroundStream);
			
            _background.RemoveAllChildren();
            _background.AddChild(imageStreamNode);
        }
        
        /// <summary>
        /// Both buy button labels get the same text, so the price is correct whichever button
        /// SetBuyButton leaves visible.
        /// </summary>
        public void SetPrice(string costWithSign)
        {
            _buyCoinsBtnBtnName.TextLineRenderer.Text = costWithSign;
            _buyCoinsBtnSBBtnName.TextLineRenderer.Text = costWithSign;
        }

        public void SetSecondCurrencyAmount(long amount)
        {
            _txt_gemsAmount.TextRenderer.Text = amount.ToCommaSeparatedString();
        }

        /// <summary>
        /// The previous amount is shown crossed out in the Was badge, widened from long to double
        /// for CenterCrossLine. The discount is truncated toward zero before display, so 33.9
        /// becomes "33". The center text is hidden here, and nothing in this class shows it again.
        /// </summary>
        public void SetSecondCurrencyDiscount(long wasAmount, double discountPercentage)
        {
            _centerTxt.Hidden = true;
            
            Was_CrossBadge();

            CenterCrossLine(wasAmount);

            Sale_SaleBadge();
            _saleTxt.TextRenderer.Text = ((int)discountPercentage).ToString();
        }

        /// <summary>
        /// Visible and Hidden are set as mirrored pairs, so exactly one buy button shows. True
        /// selects the SlotoBucks button and false the regular one.
        /// </summary>
        public void SetBuyButton(bool canBePurchaseWithSlotoBucks)
        {
            _buyCoinsBtn.Visible = !canBePurchaseWithSlotoBucks;
            _buyCoinsBtn.Hidden = canBePurchaseWithSlotoBucks;
            _buyCoinsBtnSB.Visible = canBePurchaseWithSlotoBucks;
            _buyCoinsBtnSB.Hidden = !canBePurchaseWithSlotoBucks;
        }
        
        /// <summary>
        /// Hands the helper the amount, the strikethrough sprite and the current visual texts of
        /// the two nodes under texts.
        /// </summary>
        private void CenterCrossLine(double value)
        {
            VisualEffectsHelper.SetTextWithCrossLine(_wasCoinsTxt, _strikethrough, WasCoinsTxt0Text, WasCoinsTxt1Text, value);
        }
        
        /// <summary>
        /// Setters for benefits this popup has no indication for. Calls are accepted and ignored.
        /// </summary>
        public void SetExtraPicksAmount(int amount) { }
        public void SetDoorsTicketsAmount(int amount) { }
        public void SetRaffleTicketsReward(int silverTicketAmount, int goldenTicketAmount) { }
        public void ShowSlotoCards(int rareness, int count, int totalCount) { }
        public void HideSlotoCardsIndication() { }
        public void ShowSlotoClubIndication(double pointsAmount) { }
        public void HideSlotoClubIndication() { }
        public void SetCoinsAmount(long amount) { }
        public void SetHintsAmount(long amount) { }
        
        /// <summary>
        /// Disposing is raised only for managed disposal, and it runs before base.Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Disposing();
            }

            base.Dispose(disposing);
        }
    
        /// <summary>
        /// Each of these methods posts one fixed event name to a single node's state machine.
        /// Sale_SaleBadge and Was_CrossBadge are also called by SetSecondCurrencyDiscount.
        /// </summary>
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
        public void Sale_Empty()
        {
            _sale.PostStateMachineEvent("empty");
        }
        public void Sale_SaleBadge()
        {
            _sale.PostStateMachineEvent("sale_badge");
        }
        public void Was_Empty()
        {
            _was.PostStateMachineEvent("empty");
        }
        public void Was_CrossBadge()
        {
            _was.PostStateMachineEvent("cross_badge");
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
        /// Nested nodes are searched inside their parent, so each parent lookup must come before
        /// its children, for example _was before _texts, and _texts before _wasCoinsTxt_0 and
        /// _wasCoinsTxt_1. base.InitializeComponents runs only after all fields are bound.
        /// </summary>
        protected override void InitializeComponents()
        {
            _backgroundContainer = _sceneObject.FindById<ControlNode>("backgroundContainer");
            _backgroundDefault = _sceneObject.FindById<ControlNode>("backgroundDefault");
            _buyCoinsBtn = _sceneObject.FindById<ButtonNode>("BuyCoinsBtn");
            _buyCoinsBtnSB = _sceneObject.FindById<ButtonNode>("BuyCoinsBtnSB");
            _sale = _sceneObject.FindById<ControlNode>("Sale");
            _was = _sceneObject.FindById<ControlNode>("Was");
            _centerTxt = _sceneObject.FindById<BitmapTextNode>("CenterTxt");
            _txt_gemsAmount = _sceneObject.FindById<BitmapTextNode>("txt_gemsAmount");
            _extraBenefitsBox = _sceneObject.FindById<ControlNode>("ExtraBenefitsBox");
            _closeBtn = _sceneObject.FindById<ButtonNode>("CloseBtn");
            _background = _backgroundContainer.FindById<ContainerNode>("background");
            _extraTextMore = _sale.FindById<MultilineBitmapTextNode>("ExtraTextMore");
            _saleTxt = _sale.FindById<BitmapTextNode>("SaleTxt");
            _texts = _was.FindById<ContainerNode>("texts");
            _wasCoinsTxt = _was.FindById<BitmapTextNode>("wasCoinsTxt");
            _strikethrough = _was.FindById<SpriteNode>("strikethrough");
            _buyCoinsBtnBtnName = _buyCoinsBtn.FindById<BitmapTextNode>("BtnName");
            _buyCoinsBtnSBBtnName = _buyCoinsBtnSB.FindById<BitmapTextNode>("BtnName");
            _wasCoinsTxt_1 = _texts.FindById<BitmapTextNode>("wasCoinsTxt_1");
            _wasCoinsTxt_0 = _texts.FindById<BitmapTextNode>("wasCoinsTxt_0");
            base.InitializeComponents();
        }
        /// <summary>
        /// Both properties read the current visual text of their node on every access, and
        /// CenterCrossLine uses them each time it runs.
        /// </summary>
        public string WasCoinsTxt1Text
        {
            get
            {
                return TextHelpers.GetVisualText(_wasCoinsTxt_1);
            }
        }
        public string WasCoinsTxt0Text
        {
            get
            {
                return TextHelpers.GetVisualText(_wasCoinsTxt_0);
            }
        }

    }
}
