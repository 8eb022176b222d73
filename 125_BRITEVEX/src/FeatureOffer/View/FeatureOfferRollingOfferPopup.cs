/*
 * Drives a three-card rolling offer popup: callers pass in card models, amounts, buy options and
 * optional streamed images, and the popup writes them into scene nodes and switches node state
 * machines. Card-indexed methods take cardIndex 0 to 2 and find nodes by ids built from that
 * index, while InitializeComponents caches the same nodes in public fields that the state-posting
 * helpers use. Title streams are only stored by their setters and are applied later by
 * CustomizeTitle, so they must be set before it is called. Benefit boxes from the factory and
 * every image node made by SetWebImage are kept and disposed together when the popup is disposed,
 * before the Disposing event fires.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ContentSystem.Scenes;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Events;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using PaymentPageTemplate.API;
using PaymentPageTemplate.API.Model;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;
using SF.Common.Utils;
using BRITEVEX.FeatureOffer.Interfaces;
using BRITEVEX.RollingOffer.API;
using BRITEVEX.Presenters;

namespace BRITEVEX.FeatureOffer.View
{
    /// <summary>
    /// Binds this popup to its V3 scene resource; the node ids looked up throughout the class must
    /// exist in that scene.
    /// </summary>
    [SceneResource("RollingOffer/sceneRollingOffer@.object", ScreenConstructor.Generated, SceneVersion.V3)]
    public class FeatureOfferRollingOfferPopup :
        PopupV3<Enum.FeatureOfferResult>,
        FeatureOfferPopup.IFeatureOfferPopup,
        IFeatureOfferRollingOfferDynamicAssetsCustomizable
    {
        /// <summary>
        /// Formats an option's cost for both price labels on a buy button.
        /// </summary>
        private readonly ICurrencyFormatter _currencyFormatter;
        /// <summary>
        /// Builds the benefit box for a card; it gets the card's parent node, its model and that
        /// card's expand and shrink callbacks.
        /// </summary>
        private readonly FeatureOfferBenefitBox.Factory _benefitBoxFactory;
        /// <summary>
        /// Every ImageStreamNode made by SetWebImage is added here so that Dispose can release them
        /// all, including ones made for repeated calls on the same placeholder.
        /// </summary>
        private readonly List<ImageStreamNode> _webImageNodes;
        /// <summary>
        /// Indexed by card index 0 to 2. Each entry expands both the card's benefit box and its
        /// text container, so the two always move together.
        /// </summary>
        private readonly Action[] _expandBenefitsMap;
        /// <summary>
        /// Shrink counterpart of _expandBenefitsMap, with the same index order and the same pairing
        /// of benefit box and text container.
        /// </summary>
        private readonly Action[] _shrinkBenefitsMap;
        /// <summary>
        /// Fixed at three slots, one per card. A slot stays null until SetCardBenefitBox is called
        /// for that index.
        /// </summary>
        private readonly IDisposable[] _benefitBoxes;
        /// <summary>
        /// Kept until CustomizeTitle runs; storing it has no visible effect yet.
        /// </summary>
        private Stream _defaultTitleStream;
        /// <summary>
        /// Used by CustomizeTitle in place of the default title stream when every card is claimed.
        /// </summary>
        private Stream _allClaimedTitleStream;

        /// <summary>
        /// Scene nodes resolved in InitializeComponents. The names repeat the scene ids, with
        /// nested nodes prefixed by their parent's name.
        /// </summary>
        public ControlNode _background;
        public ButtonNode _buy_btn_2;
        public ControlNode _personalOffer_2;
        public ControlNode _textContainer_2;
        public ButtonNode _buy_btn_1;
        public ControlNode _personalOffer_1;
        public ControlNode _textContainer_1;
        public ButtonNode _buy_btn_0;
        public ControlNode _personalOffer_0;
        public ControlNode _textContainer_0;
        public ControlNode _defaultSubTitle;
        public ControlNode _defaultTitle;
        public ControlNode _dynamicHeader;
        public ButtonNode _btn_x;
        public ControlNode _defaultBackground;
        public ControlNode _setBackground;
        public ControlNode _benefitBox_2;
        public ContainerNode _defaultIcon_2;
        public ContainerNode _setIcon_2;
        public BitmapTextNode _txt_was_2;
        public MultilineBitmapTextNode _txt_now_2;
        public ControlNode _benefitBox_1;
        public ContainerNode _defaultIcon_1;
        public ContainerNode _setIcon_1;
        public BitmapTextNode _txt_was_1;
        public MultilineBitmapTextNode _txt_now_1;
        public ControlNode _benefitBox_0;
        public ContainerNode _defaultIcon_0;
        public ContainerNode _setIcon_0;
        public ContainerNode _movieClip205;
        public MultilineBitmapTextNode _txt_now_0;
        public ControlNode _buy_btn_2slotoBucksIndication;
        public ControlNode _buy_btn_1slotoBucksIndication;
        public ControlNode _buy_btn_0slotoBucksIndication;
        public BitmapTextNode _buy_btn_2Txt_price;
        public BitmapTextNode _buy_btn_1Txt_price;
        public BitmapTextNode _buy_btn_0Txt_price;
        public BitmapTextNode _buy_btn_2Txt_price_sb;
        public BitmapTextNode _buy_btn_1Txt_price_sb;
        public BitmapTextNode _buy_btn_0Txt_price_sb;
        public BitmapTextNode _txt_was_0;
        public RasterizerNode _benefitBox_2keyBenefitsContainer;
        public RasterizerNode _benefitBox_1keyBenefitsContainer;
        public RasterizerNode _benefitBox_0keyBenefitsContainer;
        public ButtonNode _benefitBox_2btn_expandArrow;
        public ButtonNode _benefitBox_1btn_expandArrow;
        public ButtonNode _benefitBox_0btn_expandArrow;
        public ContainerNode _benefitBox_2purchase;
        public ContainerNode _benefitBox_1purchase;
        public ContainerNode _benefitBox_0purchase;
        public RasterizerNode _benefitBox_2extraBenefitsContainer;
        public RasterizerNode _benefitBox_1extraBenefitsContainer;
        public RasterizerNode _benefitBox_0extraBenefitsContainer;
        public IReadOnlyCollection<BitmapTextNode> _benefitBox_2btn_expandArrowtxtSeeMore;
        public IReadOnlyCollection<BitmapTextNode> _benefitBox_1btn_expandArrowtxtSeeMore;
        public IReadOnlyCollection<BitmapTextNode> _benefitBox_0btn_expandArrowtxtSeeMore;
        public BitmapTextNode _benefitBox_2btn_expandArrowtxtSeeLess;
        public BitmapTextNode _benefitBox_1btn_expandArrowtxtSeeLess;
        public BitmapTextNode _benefitBox_0btn_expandArrowtxtSeeLess;
        public BitmapTextNode _benefitBox_2purchasetxtPurchaseBenefits;
        public BitmapTextNode _benefitBox_1purchasetxtPurchaseBenefits;
        public BitmapTextNode _benefitBox_0purchasetxtPurchaseBenefits;

        /// <summary>
        /// Each event starts with an empty handler, so raising it needs no null check even when
        /// nobody has subscribed.
        /// </summary>
        public event Action Disposing = () => { };

        public event Action BuyClicked = () => { };
        /// <summary>
        /// Raised with the clicked option's OptionId by buy buttons set up as UpDisabled in
        /// SetCardBuyButton.
        /// </summary>
        public event Action<int> BuyClickedWithOptionId = optionId => { };
        public event Action CloseClicked = () => { };

        /// <summary>
        /// The body runs after the base constructor, so _btn_x must already be resolved when it is
        /// subscribed below; InitializeComponents is where this class assigns it.
        /// </summary>
        public FeatureOfferRollingOfferPopup(ContainerNode node, IHierarchicContentManager contentManager,
            FeatureOfferBenefitBox.Factory benefitBoxFactory, ICurrencyFormatter currencyFormatter)
            : base(node, contentManager)
        {
            _benefitBoxFactory = benefitBoxFactory;
            _currencyFormatter = currencyFormatter;
            _btn_x.Clicked += OnCloseBtnClicked;
            _webImageNodes = new List<ImageStreamNode>();
            // Three slots match the three cards and the three entries of each callback map below.
            _benefitBoxes = new IDisposable[3];
            // The lambdas capture this instance, so the callbacks handed to benefit boxes keep
            // driving this popup's nodes.
            _expandBenefitsMap = new Action[]
            {
                () =>
                {
                    BenefitBox_0_ExpandBenefits();
                    TextContainer_0_Expand();
                },
                () =>
                {
                    BenefitBox_1_ExpandBenefits();
                    TextContainer_1_Expand();
                },
                () =>
                {
                    BenefitBox_2_ExpandBenefits();
                    TextContainer_2_Expand();
                },
            };
            _shrinkBenefitsMap = new Action[]
            {
                () =>
                {
                    BenefitBox_0_ShrinkBenefits();
                    TextContainer_0_Shrink();
                },
                () =>
                {
                    BenefitBox_1_ShrinkBenefits();
                    TextContainer_1_Shrink();
                },
                () =>
                {
                    BenefitBox_2_ShrinkBenefits();
                    TextContainer_2_Shrink();
                },
            };
        }

        /// <summary>
        /// This popup has no separate extra benefits container and returns null on every read.
        /// </summary>
        public ContainerNode ExtraBenefitsContainer => null;

        /// <summary>
        /// This only unhides the default background. It does not remove an image added earlier by
        /// SetDynamicBackground.
        /// </summary>
        public void SetDefaultBackground()
        {
            _defaultBackground.Hidden = false;
        }

        /// <summary>
        /// Hides the default background and puts the streamed image into setBackground.
        /// </summary>
        public void SetDynamicBackground(Stream stream)
        {
            SetWebImage(_setBackground, stream, _defaultBackground);
        }

        /// <summary>
        /// Stores the stream only. CustomizeTitle decides whether it is shown.
        /// </summary>
        public void SetDefaultTitle(Stream stream)
        {
            _defaultTitleStream = stream;
        }

        public void SetAllClaimedTitle(Stream stream)
        {
            _allClaimedTitleStream = stream;
        }

        /// <summary>
        /// Replaces the default icon of card 0 with the streamed image; cards 1 and 2 work the same
        /// way below.
        /// </summary>
        public void SetCardIcon0(Stream stream)
        {
            SetWebImage(_setIcon_0, stream, _defaultIcon_0);
        }

        public void SetCardIcon1(Stream stream)
        {
            SetWebImage(_setIcon_1, stream, _defaultIcon_1);
        }

        public void SetCardIcon2(Stream stream)
        {
            SetWebImage(_setIcon_2, stream, _defaultIcon_2);
        }

        /// <summary>
        /// The parent is found by the id "benefitBox_" plus the index. The index also picks the
        /// callback pair, so an index outside 0 to 2 throws when the arrays are read. Calling this
        /// again for the same index overwrites the slot with a new box.
        /// </summary>
        public void SetCardBenefitBox(PaymentPageTemplateCardModel cardModel, int cardIndex)
        {
            var parent = _sceneObject.FindById<ControlNode>($"benefitBox_{cardIndex}");
            _benefitBoxes[cardIndex] = _benefitBoxFactory(parent, cardModel, _expandBenefitsMap[cardIndex], _shrinkBenefitsMap[cardIndex]);
        }

        /// <summary>
        /// The amount is written with ToCommaSeparatedString into the txt_now node whose id ends
        /// with the card index.
        /// </summary>
        public void SetCardNowText(double nowAmount, int cardIndex)
        {
            _sceneObject.FindById<MultilineBitmapTextNode>($"txt_now_{cardIndex}")
                .TextRenderer.Text = nowAmount.ToCommaSeparatedString();
        }

        /// <summary>
        /// When wasAmount is not above zero, BuildCardWasText makes the label blank.
        /// </summary>
        public void SetCardWasText(double wasAmount, int cardIndex)
        {
            _sceneObject.FindById<BitmapTextNode>($"txt_was_{cardIndex}")
                .TextRenderer.Text = BuildCardWasText(wasAmount);
        }

        /// <summary>
        /// Sends the same "claimed" event to the card's text container and to the card itself, so
        /// both show the claimed look.
        /// </summary>
        public void MarkCardAsClaimed(int cardIndex)
        {
            GetCardTextNode(cardIndex).StateMachine.SendEvent(new ParamEvent<string>("claimed"));
            GetCardNode(cardIndex).StateMachine.SendEvent(new ParamEvent<string>("claimed"));
        }

        /// <summary>
        /// Locks the card in the same way as MarkCardAsClaimed, using the "locked" event instead.
        /// </summary>
        public void MarkCardAsLocked(int cardIndex)
        {
            GetCardTextNode(cardIndex).StateMachine.SendEvent(new ParamEvent<string>("locked"));
            GetCardNode(cardIndex).StateMachine.SendEvent(new ParamEvent<string>("locked"));
        }

        /// <summary>
        /// The id has a capital P, "PersonalOffer_", matching the lookup in InitializeComponents.
        /// </summary>
        private ControlNode GetCardNode(int cardIndex)
        {
            return _sceneObject.FindById<ControlNode>($"PersonalOffer_{cardIndex}");
        }

        private ControlNode GetCardTextNode(int cardIndex)
        {
            return _sceneObject.FindById<ControlNode>($"textContainer_{cardIndex}");
        }

        /// <summary>
        /// Connects one card's buy button to its option and chooses which price label to show. The
        /// view type decides whether clicks raise BuyClickedWithOptionId or the button is sent to
        /// its "dis" state.
        /// </summary>
        public void SetCardBuyButton(PaymentPageTemplateOptionModel optionModel, RollingOfferOptionViewType optionViewType, int cardIndex)
        {
            var buyButton = _sceneObject.FindById<ButtonNode>($"buy_btn_{cardIndex}");
            var slotoBucksIndication = buyButton.FindById<ControlNode>("slotoBucksIndication");

            // View types not listed here leave the button's click and state unchanged and only get
            // the pricing setup below.
            switch (optionViewType)
            {
                case RollingOfferOptionViewType.UpDisabled:
                {
                    // The handler is added on each call and not replaced. It reads
                    // optionModel.OptionId when clicked, not when this line runs.
                    buyButton.Clicked += () => BuyClickedWithOptionId(optionModel.OptionId);
                    break;
                }

                // DisDisabled, Claimed and Locked all share the "dis" state, and no click handler
                // is added for them.
                case RollingOfferOptionViewType.DisDisabled:
                case RollingOfferOptionViewType.Claimed:
                case RollingOfferOptionViewType.Locked:
                {
                    buyButton.StateMachine.SendEvent(new ParamEvent<string>("dis"));
                    break;
                }
            }

            var btnPriceTextNode = buyButton.FindById<BitmapTextNode>("Txt_price");
            var btnSotoBucksPricingTextNode = buyButton.FindById<BitmapTextNode>("Txt_price_sb");

            // Visible and Hidden are both set so the two flags never disagree. With
            // CanBePurchaseWithSlotoBucks true, Txt_price is hidden and Txt_price_sb is shown;
            // with false it is the other way round.
            btnPriceTextNode.Visible = !optionModel.CanBePurchaseWithSlotoBucks;
            btnPriceTextNode.Hidden = optionModel.CanBePurchaseWithSlotoBucks;
            btnSotoBucksPricingTextNode.Visible = optionModel.CanBePurchaseWithSlotoBucks;
            btnSotoBucksPricingTextNode.Hidden = !optionModel.CanBePurchaseWithSlotoBucks;

            // The null-conditional lets a button without a slotoBucksIndication child pass. The
            // price label lookups above have no such guard.
            slotoBucksIndication?.PostStateMachineEvent(optionModel.CanBePurchaseWithSlotoBucks ? "show" : "default");

            // Both labels get the same formatted cost, so whichever label is visible shows the
            // same text.
            btnPriceTextNode.TextRenderer.Text = _currencyFormatter.FormatCostWithSign(optionModel);
            btnSotoBucksPricingTextNode.TextRenderer.Text = _currencyFormatter.FormatCostWithSign(optionModel);
        }

        /// <summary>
        /// Chooses the title image. For example, with isAllClaimed true, the subtitle gets
        /// "AllClaimed" and the all-claimed stream is used; if that stream was never set, no image
        /// is applied and the default title stays. With false, the default stream is used when one
        /// is present.
        /// </summary>
        public void CustomizeTitle(bool isAllClaimed)
        {
            var titleStreamToApply = _defaultTitleStream;

            if (isAllClaimed)
            {
                DefaultSubTitle_AllClaimed();
                titleStreamToApply = _allClaimedTitleStream;
            }

            // When there is no stream, the static title and subtitle keep their current
            // visibility.
            if (titleStreamToApply != null)
            {
                // The subtitle is hidden along with the title, because the streamed header
                // replaces both.
                _defaultTitle.Hidden = true;
                _defaultSubTitle.Hidden = true;
                SetWebImage(_dynamicHeader, titleStreamToApply, _defaultTitle);
            }
        }

        /// <summary>
        /// Shows a streamed image in place of a default node: it hides the default, clears the
        /// placeholder's old children with dispose mode, then adds the new node and records it for
        /// disposal at popup teardown.
        /// </summary>
        private void SetWebImage(ContainerNode placeholder, Stream stream, AbstractNode defaultNode)
        {
            defaultNode.Hidden = true;
            var node = new ImageStreamNode(Game);
            node.SetStream(stream);
            // Clearing first stops repeated calls from stacking images inside one placeholder.
            placeholder.RemoveAllChildren(ComponentRemoveMode.Dispose);
            placeholder.AddChild(node);
            _webImageNodes.Add(node);
        }

        /// <summary>
        /// Zero and negative amounts give blank text; positive ones use the line-through format
        /// with fractional digits.
        /// </summary>
        private static string BuildCardWasText(double wasAmount)
        {
            return wasAmount > 0 ? $"{wasAmount.ToCommaSeparatedLineThroughStringWithFractional()}" : string.Empty;
        }

        private void OnCloseBtnClicked()
        {
            CloseClicked();
        }

        /// <summary>
        /// Calls SnapshotBackShowingBehavior on each read and returns its result.
        /// </summary>
        public IShowingBehavior<AbstractNode> ShowingBehavior
        {
            get { return SF.Common.UI.ViewContext.ShowingBehaviors<AbstractNode>.SnapshotBackShowingBehavior(); }
        }

        /// <summary>
        /// This popup gives no behaviour to DoClose or to the reward and indication setters below;
        /// they are empty interface members.
        /// </summary>
        public void DoClose(Enum.FeatureOfferResult result)
        {
        }

        /// <summary>
        /// Has no effect in this popup, like the other empty setters that follow it.
        /// </summary>
        public void SetExtraPicksAmount(int amount)
        {
        }

        public void SetDoorsTicketsAmount(int amount)
        {
        }

        public void SetRaffleTicketsReward(int silverTicketAmount, int goldenTicketAmount)
        {
        }

        public void ShowSlotoCards(int rareness, int count, int totalCount)
        {
        }

        public void HideSlotoCardsIndication()
        {
        }

        public void ShowSlotoClubIndication(double pointsAmount)
        {
        }

        public void HideSlotoClubIndication()
        {
        }

        public void SetCoinsAmount(long amount)
        {
        }

        public void SetHintsAmount(long amount)
        {
        }

        public void SetSecondCurrencyAmount(long amount)
        {
        }

        public void SetSecondCurrencyDiscount(long wasAmount, double discountPercentage)
        {
        }

        /// <summary>
        /// Only a disposing call releases the benefit boxes and image nodes and raises Disposing.
        /// The base disposal runs last in both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _benefitBoxes.DisposeAll();
                _webImageNodes.DisposeAll();
                // Subscribers are notified after this popup's own resources are released but
                // before the base class disposes the scene.
                Disposing();
            }
            base.Dispose(disposing);
        }

        #region Hinting Block

        /// <summary>
        /// The helpers in this region each post one named event to a cached node's state machine.
        /// They depend on InitializeComponents having filled the fields.
        /// </summary>
        public void Buy_btn_2_NoSoundHover()
        {
            _buy_btn_2.PostStateMachineEvent("noSoundHover");
        }

        public void Buy_btn_2_YesSoundHover()
        {
            _buy_btn_2.PostStateMachineEvent("yesSoundHover");
        }

        /// <summary>
        /// Puts buy button 2 back in its active "up" state, the opposite of Buy_btn_2_Dis.
        /// </summary>
        public void Buy_btn_2_Up()
        {
            _buy_btn_2.PostStateMachineEvent("up");
        }

        public void Buy_btn_2_Dis()
        {
            _buy_btn_2.PostStateMachineEvent("dis");
        }

        public void Buy_btn_2slotoBucksIndication_Default()
        {
            _buy_btn_2slotoBucksIndication.PostStateMachineEvent("default");
        }

        public void Buy_btn_2slotoBucksIndication_Show()
        {
            _buy_btn_2slotoBucksIndication.PostStateMachineEvent("show");
        }

        public void PersonalOffer_2_Static()
        {
            _personalOffer_2.PostStateMachineEvent("static");
        }

        public void PersonalOffer_2_Claimed()
        {
            _personalOffer_2.PostStateMachineEvent("claimed");
        }

        public void PersonalOffer_2_Locked()
        {
            _personalOffer_2.PostStateMachineEvent("locked");
        }

        /// <summary>
        /// Card 2 posts "keyBenefits", while the matching helpers for cards 1 and 0 post
        /// "keyBenefitsOnly".
        /// </summary>
        public void BenefitBox_2_KeyBenefits()
        {
            _benefitBox_2.PostStateMachineEvent("keyBenefits");
        }

        /// <summary>
        /// Called through _expandBenefitsMap[2] together with TextContainer_2_Expand.
        /// </summary>
        public void BenefitBox_2_ExpandBenefits()
        {
            _benefitBox_2.PostStateMachineEvent("expandBenefits");
        }

        /// <summary>
        /// Called through _shrinkBenefitsMap[2] together with TextContainer_2_Shrink.
        /// </summary>
        public void BenefitBox_2_ShrinkBenefits()
        {
            _benefitBox_2.PostStateMachineEvent("shrinkBenefits");
        }

        public void BenefitBox_2btn_expandArrow_NoSoundHover()
        {
            _benefitBox_2btn_expandArrow.PostStateMachineEvent("noSoundHover");
        }

        public void BenefitBox_2btn_expandArrow_YesSoundHover()
        {
            _benefitBox_2btn_expandArrow.PostStateMachineEvent("yesSoundHover");
        }

        public void BenefitBox_2btn_expandArrow_Up()
        {
            _benefitBox_2btn_expandArrow.PostStateMachineEvent("up");
        }

        /// <summary>
        /// The expand arrow has its own expand and shrink states, separate from the benefit box's
        /// expandBenefits and shrinkBenefits events.
        /// </summary>
        public void BenefitBox_2btn_expandArrow_Expand()
        {
            _benefitBox_2btn_expandArrow.PostStateMachineEvent("expand");
        }

        public void BenefitBox_2btn_expandArrow_Up1()
        {
            _benefitBox_2btn_expandArrow.PostStateMachineEvent("up1");
        }

        public void BenefitBox_2btn_expandArrow_Shrink()
        {
            _benefitBox_2btn_expandArrow.PostStateMachineEvent("shrink");
        }

        public void TextContainer_2_Static()
        {
            _textContainer_2.PostStateMachineEvent("static");
        }

        /// <summary>
        /// Called through _expandBenefitsMap[2] so that the text container follows the benefit box.
        /// </summary>
        public void TextContainer_2_Expand()
        {
            _textContainer_2.PostStateMachineEvent("expand");
        }

        public void TextContainer_2_Shrink()
        {
            _textContainer_2.PostStateMachineEvent("shrink");
        }

        public void TextContainer_2_Claimed()
        {
            // Posts the same "claimed" event that MarkCardAsClaimed sends to this node, but goes
            // through the cached field and not an id lookup.
            _textContainer_2.PostStateMachineEvent("claimed");
        }

        public void TextContainer_2_Locked()
        {
            _textContainer_2.PostStateMachineEvent("locked");
        }

        public void Buy_btn_1_NoSoundHover()
        {
            _buy_btn_1.PostStateMachineEvent("noSoundHover");
        }

        public void Buy_btn_1_YesSoundHover()
        {
            _buy_btn_1.PostStateMachineEvent("yesSoundHover");
        }

        public void Buy_btn_1_Up()
        {
            _buy_btn_1.PostStateMachineEvent("up");
        }

        public void Buy_btn_1_Dis()
        {
            _buy_btn_1.PostStateMachineEvent("dis");
        }

        public void Buy_btn_1slotoBucksIndication_Default()
        {
            _buy_btn_1slotoBucksIndication.PostStateMachineEvent("default");
        }

        public void Buy_btn_1slotoBucksIndication_Show()
        {
            _buy_btn_1slotoBucksIndication.PostStateMachineEvent("show");
        }

        public void PersonalOffer_1_Static()
        {
            _personalOffer_1.PostStateMachineEvent("static");
        }

        public void PersonalOffer_1_Claimed()
        {
            _personalOffer_1.PostStateMachineEvent("claimed");
        }

        public void PersonalOffer_1_Locked()
        {
            _personalOffer_1.PostStateMachineEvent("locked");
        }

        public void BenefitBox_1_KeyBenefitsOnly()
        {
            _benefitBox_1.PostStateMachineEvent("keyBenefitsOnly");
        }

        /// <summary>
        /// Called through _expandBenefitsMap[1] together with TextContainer_1_Expand.
        /// </summary>
        public void BenefitBox_1_ExpandBenefits()
        {
            _benefitBox_1.PostStateMachineEvent("expandBenefits");
        }

        /// <summary>
        /// Called through _shrinkBenefitsMap[1] together with TextContainer_1_Shrink.
        /// </summary>
        public void BenefitBox_1_ShrinkBenefits()
        {
            _benefitBox_1.PostStateMachineEvent("shrinkBenefits");
        }

        public void BenefitBox_1btn_expandArrow_NoSoundHover()
        {
            _benefitBox_1btn_expandArrow.PostStateMachineEvent("noSoundHover");
        }

        public void BenefitBox_1btn_expandArrow_YesSoundHover()
        {
            _benefitBox_1btn_expandArrow.PostStateMachineEvent("yesSoundHover");
        }

        public void BenefitBox_1btn_expandArrow_Up()
        {
            _benefitBox_1btn_expandArrow.PostStateMachineEvent("up");
        }

        public void BenefitBox_1btn_expandArrow_Expand()
        {
            _benefitBox_1btn_expandArrow.PostStateMachineEvent("expand");
        }

        public void BenefitBox_1btn_expandArrow_Up1()
        {
            _benefitBox_1btn_expandArrow.PostStateMachineEvent("up1");
        }

        public void BenefitBox_1btn_expandArrow_Shrink()
        {
            _benefitBox_1btn_expandArrow.PostStateMachineEvent("shrink");
        }

        public void TextContainer_1_Static()
        {
            _textContainer_1.PostStateMachineEvent("static");
        }

        /// <summary>
        /// Paired with BenefitBox_1_ExpandBenefits in _expandBenefitsMap[1].
        /// </summary>
        public void TextContainer_1_Expand()
        {
            _textContainer_1.PostStateMachineEvent("expand");
        }

        /// <summary>
        /// Paired with BenefitBox_1_ShrinkBenefits in _shrinkBenefitsMap[1].
        /// </summary>
        public void TextContainer_1_Shrink()
        {
            _textContainer_1.PostStateMachineEvent("shrink");
        }

        public void TextContainer_1_Claimed()
        {
            _textContainer_1.PostStateMachineEvent("claimed");
        }

        public void TextContainer_1_Locked()
        {
            _textContainer_1.PostStateMachineEvent("locked");
        }

        public void Buy_btn_0_NoSoundHover()
        {
            _buy_btn_0.PostStateMachineEvent("noSoundHover");
        }

        public void Buy_btn_0_YesSoundHover()
        {
            _buy_btn_0.PostStateMachineEvent("yesSoundHover");
        }

        public void Buy_btn_0_Up()
        {
            _buy_btn_0.PostStateMachineEvent("up");
        }

        public void Buy_btn_0_Dis()
        {
            _buy_btn_0.PostStateMachineEvent("dis");
        }

        public void Buy_btn_0slotoBucksIndication_Default()
        {
            _buy_btn_0slotoBucksIndication.PostStateMachineEvent("default");
        }

        public void Buy_btn_0slotoBucksIndication_Show()
        {
            _buy_btn_0slotoBucksIndication.PostStateMachineEvent("show");
        }

        public void PersonalOffer_0_Static()
        {
            _personalOffer_0.PostStateMachineEvent("static");
        }

        public void PersonalOffer_0_Claimed()
        {
            _personalOffer_0.PostStateMachineEvent("claimed");
        }

        public void BenefitBox_0_KeyBenefitsOnly()
        {
            _benefitBox_0.PostStateMachineEvent("keyBenefitsOnly");
        }

        /// <summary>
        /// Called through _expandBenefitsMap[0] together with TextContainer_0_Expand.
        /// </summary>
        public void BenefitBox_0_ExpandBenefits()
        {
            _benefitBox_0.PostStateMachineEvent("expandBenefits");
        }

        /// <summary>
        /// Called through _shrinkBenefitsMap[0] together with TextContainer_0_Shrink.
        /// </summary>
        public void BenefitBox_0_ShrinkBenefits()
        {
            _benefitBox_0.PostStateMachineEvent("shrinkBenefits");
        }

        public void BenefitBox_0btn_expandArrow_NoSoundHover()
        {
            _benefitBox_0btn_expandArrow.PostStateMachineEvent("noSoundHover");
        }

        public void BenefitBox_0btn_expandArrow_YesSoundHover()
        {
            _benefitBox_0btn_expandArrow.PostStateMachineEvent("yesSoundHover");
        }

        public void BenefitBox_0btn_expandArrow_Up()
        {
            _benefitBox_0btn_expandArrow.PostStateMachineEvent("up");
        }

        public void BenefitBox_0btn_expandArrow_Expand()
        {
            _benefitBox_0btn_expandArrow.PostStateMachineEvent("expand");
        }

        public void BenefitBox_0btn_expandArrow_Up1()
        {
            _benefitBox_0btn_expandArrow.PostStateMachineEvent("up1");
        }

        public void BenefitBox_0btn_expandArrow_Shrink()
        {
            _benefitBox_0btn_expandArrow.PostStateMachineEvent("shrink");
        }

        public void TextContainer_0_Static()
        {
            _textContainer_0.PostStateMachineEvent("static");
        }

        /// <summary>
        /// Paired with BenefitBox_0_ExpandBenefits in _expandBenefitsMap[0].
        /// </summary>
        public void TextContainer_0_Expand()
        {
            _textContainer_0.PostStateMachineEvent("expand");
        }

        /// <summary>
        /// Paired with BenefitBox_0_ShrinkBenefits in _shrinkBenefitsMap[0].
        /// </summary>
        public void TextContainer_0_Shrink()
        {
            _textContainer_0.PostStateMachineEvent("shrink");
        }

        public void TextContainer_0_Claimed()
        {
            _textContainer_0.PostStateMachineEvent("claimed");
        }

        public void TextContainer_0_Locked()
        {
            _textContainer_0.PostStateMachineEvent("locked");
        }

        /// <summary>
        /// Sends the subtitle back to its "default" state, which CustomizeTitle never does itself.
        /// </summary>
        public void DefaultSubTitle_Default()
        {
            _defaultSubTitle.PostStateMachineEvent("default");
        }

        /// <summary>
        /// The event name starts with a capital A. CustomizeTitle calls this when every card is
        /// claimed.
        /// </summary>
        public void DefaultSubTitle_AllClaimed()
        {
            _defaultSubTitle.PostStateMachineEvent("AllClaimed");
        }

        public void Btn_x_NoSoundHover()
        {
            _btn_x.PostStateMachineEvent("noSoundHover");
        }

        public void Btn_x_YesSoundHover()
        {
            _btn_x.PostStateMachineEvent("yesSoundHover");
        }

        public void Btn_x_Up()
        {
            _btn_x.PostStateMachineEvent("up");
        }

        /// <summary>
        /// Resolves every cached node by id. Parents are looked up before their children, because
        /// later lookups search inside nodes found earlier; reordering these lines would search
        /// inside unset fields. The base initialization runs only after all fields are set.
        /// </summary>
        protected override void InitializeComponents()
        {
            _background = _sceneObject.FindById<ControlNode>("background");
            _buy_btn_2 = _sceneObject.FindById<ButtonNode>("buy_btn_2");
            _personalOffer_2 = _sceneObject.FindById<ControlNode>("PersonalOffer_2");
            _textContainer_2 = _sceneObject.FindById<ControlNode>("textContainer_2");
            _buy_btn_1 = _sceneObject.FindById<ButtonNode>("buy_btn_1");
            _personalOffer_1 = _sceneObject.FindById<ControlNode>("PersonalOffer_1");
            _textContainer_1 = _sceneObject.FindById<ControlNode>("textContainer_1");
            _buy_btn_0 = _sceneObject.FindById<ButtonNode>("buy_btn_0");
            _personalOffer_0 = _sceneObject.FindById<ControlNode>("PersonalOffer_0");
            _textContainer_0 = _sceneObject.FindById<ControlNode>("textContainer_0");
            _defaultSubTitle = _sceneObject.FindById<ControlNode>("defaultSubTitle");
            _defaultTitle = _sceneObject.FindById<ControlNode>("defaultTitle");
            _dynamicHeader = _sceneObject.FindById<ControlNode>("dynamicHeader");
            _btn_x = _sceneObject.FindById<ButtonNode>("btn_x");
            // The two background variants are searched inside _background, not across the whole
            // scene.
            _defaultBackground = _background.FindById<ControlNode>("defaultBackground");
            _setBackground = _background.FindById<ControlNode>("setBackground");
            // Each benefit box sits under its PersonalOffer card, and the icons and amount labels
            // sit under the matching text container.
            _benefitBox_2 = _personalOffer_2.FindById<ControlNode>("benefitBox_2");
            _defaultIcon_2 = _textContainer_2.FindById<ContainerNode>("defaultIcon_2");
            _setIcon_2 = _textContainer_2.FindById<ContainerNode>("setIcon_2");
            _txt_was_2 = _textContainer_2.FindById<BitmapTextNode>("txt_was_2");
            _txt_now_2 = _textContainer_2.FindById<MultilineBitmapTextNode>("txt_now_2");
            _benefitBox_1 = _personalOffer_1.FindById<ControlNode>("benefitBox_1");
            _defaultIcon_1 = _textContainer_1.FindById<ContainerNode>("defaultIcon_1");
            _setIcon_1 = _textContainer_1.FindById<ContainerNode>("setIcon_1");
            _txt_was_1 = _textContainer_1.FindById<BitmapTextNode>("txt_was_1");
            _txt_now_1 = _textContainer_1.FindById<MultilineBitmapTextNode>("txt_now_1");
            _benefitBox_0 = _personalOffer_0.FindById<ControlNode>("benefitBox_0");
            _defaultIcon_0 = _textContainer_0.FindById<ContainerNode>("defaultIcon_0");
            _setIcon_0 = _textContainer_0.FindById<ContainerNode>("setIcon_0");
            // Card 0's was-label is nested one level deeper, inside MovieClip205, so it is
            // resolved further down after that container.
            _movieClip205 = _textContainer_0.FindById<ContainerNode>("MovieClip205");
            _txt_now_0 = _textContainer_0.FindById<MultilineBitmapTextNode>("txt_now_0");
            // Each buy button has children with the same ids, so every lookup is scoped to its own
            // button.
            _buy_btn_2slotoBucksIndication = _buy_btn_2.FindById<ControlNode>("slotoBucksIndication");
            _buy_btn_1slotoBucksIndication = _buy_btn_1.FindById<ControlNode>("slotoBucksIndication");
            _buy_btn_0slotoBucksIndication = _buy_btn_0.FindById<ControlNode>("slotoBucksIndication");
            _buy_btn_2Txt_price = _buy_btn_2.FindById<BitmapTextNode>("Txt_price");
            _buy_btn_1Txt_price = _buy_btn_1.FindById<BitmapTextNode>("Txt_price");
            _buy_btn_0Txt_price = _buy_btn_0.FindById<BitmapTextNode>("Txt_price");
            _buy_btn_2Txt_price_sb = _buy_btn_2.FindById<BitmapTextNode>("Txt_price_sb");
            _buy_btn_1Txt_price_sb = _buy_btn_1.FindById<BitmapTextNode>("Txt_price_sb");
            _buy_btn_0Txt_price_sb = _buy_btn_0.FindById<BitmapTextNode>("Txt_price_sb");
            // Depends on _movieClip205, which is resolved earlier from textContainer_0.
            _txt_was_0 = _movieClip205.FindById<BitmapTextNode>("txt_was_0");
            _benefitBox_2keyBenefitsContainer = _benefitBox_2.FindById<RasterizerNode>("keyBenefitsContainer");
            _benefitBox_1keyBenefitsContainer = _benefitBox_1.FindById<RasterizerNode>("keyBenefitsContainer");
            _benefitBox_0keyBenefitsContainer = _benefitBox_0.FindById<RasterizerNode>("keyBenefitsContainer");
            _benefitBox_2btn_expandArrow = _benefitBox_2.FindById<ButtonNode>("btn_expandArrow");
            _benefitBox_1btn_expandArrow = _benefitBox_1.FindById<ButtonNode>("btn_expandArrow");
            _benefitBox_0btn_expandArrow = _benefitBox_0.FindById<ButtonNode>("btn_expandArrow");
            _benefitBox_2purchase = _benefitBox_2.FindById<ContainerNode>("purchase");
            _benefitBox_1purchase = _benefitBox_1.FindById<ContainerNode>("purchase");
            _benefitBox_0purchase = _benefitBox_0.FindById<ContainerNode>("purchase");
            _benefitBox_2extraBenefitsContainer = _benefitBox_2.FindById<RasterizerNode>("extraBenefitsContainer");
            _benefitBox_1extraBenefitsContainer = _benefitBox_1.FindById<RasterizerNode>("extraBenefitsContainer");
            _benefitBox_0extraBenefitsContainer = _benefitBox_0.FindById<RasterizerNode>("extraBenefitsContainer");
            // FindAllById collects every txtSeeMore label under the arrow, while txtSeeLess is
            // looked up as a single node.
            _benefitBox_2btn_expandArrowtxtSeeMore = _benefitBox_2btn_expandArrow.FindAllById<BitmapTextNode>("txtSeeMore");
            _benefitBox_1btn_expandArrowtxtSeeMore = _benefitBox_1btn_expandArrow.FindAllById<BitmapTextNode>("txtSeeMore");
            _benefitBox_0btn_expandArrowtxtSeeMore = _benefitBox_0btn_expandArrow.FindAllById<BitmapTextNode>("txtSeeMore");
            _benefitBox_2btn_expandArrowtxtSeeLess = _benefitBox_2btn_expandArrow.FindById<BitmapTextNode>("txtSeeLess");
            _benefitBox_1btn_expandArrowtxtSeeLess = _benefitBox_1btn_expandArrow.FindById<BitmapTextNode>("txtSeeLess");
            _benefitBox_0btn_expandArrowtxtSeeLess = _benefitBox_0btn_expandArrow.FindById<BitmapTextNode>("txtSeeLess");
            // Depends on the purchase containers resolved a few lines above.
            _benefitBox_2purchasetxtPurchaseBenefits = _benefitBox_2purchase.FindById<BitmapTextNode>("txtPurchaseBenefits");
            _benefitBox_1purchasetxtPurchaseBenefits = _benefitBox_1purchase.FindById<BitmapTextNode>("txtPurchaseBenefits");
            _benefitBox_0purchasetxtPurchaseBenefits = _benefitBox_0purchase.FindById<BitmapTextNode>("txtPurchaseBenefits");
            // Called last, so anything the base class does during initialization runs after this
            // class's fields are filled.
            base.InitializeComponents();
        }

        #endregion
    }
}
