/*
 * Scroll list item that hosts one payment card view. The caller sets the kind with
 * WithPaymentPageKind, stores the coupon and booster collaborators, then calls InitSingleCardView.
 * That call creates the card view through the UI factory, wraps it in a presenter group and places
 * it in PlaceItemsContainer. Buy clicks and benefit events from the presenters are forwarded
 * through the public callbacks, with the item's card holder added where the callback takes one.
 */
using System;
using Monosyne.Scene.V3;
using Monosyne.Content;
using Monosyne.Scene.V3.Attributes;
using SF.Common.UI;
using SF.Common.UI.ModelView.V3;
using SF.Common.View;
using PaymentPageTemplate.View;
using PaymentPageTemplate.Presenter;
using PaymentPageTemplate.API.Model;
using Monosyne.MVC;
using SF.Common.View.Wrapper.V3;
using XLog;
using SF.Common.UI.ModelView;

namespace BRITEVEX.PaymentPageFacelift.View.Scroll
{
    [MultiSceneResource(ContentSystem.Scenes.SceneVersion.V_1, "PaymentPageFacelift/Main/scenePlaceItem.object", "SlotoPaymentPageFacelift/Main/scenePlaceItem.object")]
    [SceneResource("PaymentPageFacelift/Main/scenePlaceItem.object", ScreenConstructor.V3, ContentSystem.Scenes.SceneVersion.V_1)]
    public partial class PaymentPageFaceliftScrollItem : ScrollItemNode, IDataView<PaymentPageTemplateCardHolderModel>
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("PaymentPageFaceliftScrollItem");

        private readonly UIFactory _uiFactory;
        private readonly PaymentPageTemplateCardPresentersGroup.Factory _presentersGroupFactory;
        private IPaymentPageTemplateCardPresentersGroup _singleCardPresenters;
        private IPaymentPageFaceliftShouldApplyCouponInfoProvider _couponInfo;
        private IPaymentPageFaceliftActiveBoostersHolder _activeBoostersHolder;
        private PaymentPageTemplateCardHolderModel _cardHolder;
        private PaymentPageFaceliftKind _ppKind;


        public ControlNode _placeItemsContainer;
        /// <summary>
        /// The callbacks start as no-ops, so forwarding works even when nothing is assigned.
        /// </summary>
        public Action<PaymentPageTemplateCardModel, PaymentPageTemplateOptionModel, PaymentPageTemplateCardHolderModel> BuyClicked = (a,b,c) => {};
        public Action BenefitsScrolling = ()=> {};
        public Action<PaymentPageTemplateCardModel, PaymentPageTemplateCardHolderModel> BenefitsOpened = (a,b) => {};
        /// <summary>
        /// Format for item ids: a tag of 4 gives scrollItem_4.
        /// </summary>
        public const string IdFormat = "scrollItem_{0}";
        public PaymentPageFaceliftScrollItem(AbstractNode node, IHierarchicContentManager contentManager, UIFactory uiFactory, PaymentPageTemplateCardPresentersGroup.Factory presentersGroupFactory) : base(node, contentManager)
        {
            _presentersGroupFactory = presentersGroupFactory;
            _uiFactory = uiFactory;
        }

        public void InitSingleCardView()
        {
            // _ppKind must already be set, and InitializeComponents must have found
            // _placeItemsContainer, before this runs.
            _singleCardPresenters = BuildView(_uiFactory);
            _singleCardPresenters.BuyClicked += OnBuyClicked;
            _singleCardPresenters.BenefitsScrolling += () => BenefitsScrolling();
            // The lambda reads _cardHolder when the event fires, so it passes the holder current
            // at that moment, not the one at subscription.
            _singleCardPresenters.BenefitsOpened += (card) => BenefitsOpened(card, _cardHolder);
            _placeItemsContainer.AddChild(_singleCardPresenters.ViewContainer);
        }

        public void WithCouponInfoProvider(IPaymentPageFaceliftShouldApplyCouponInfoProvider couponInfo)
        {
            _couponInfo = couponInfo;
        }

        public void WithActiveBoostersHolder(IPaymentPageFaceliftActiveBoostersHolder activeBoostersHolder)
        {
            _activeBoostersHolder = activeBoostersHolder;
        }

        /// <summary>
        /// Returns the item itself so the kind can be set inline. The kind is only read later, in
        /// BuildView.
        /// </summary>
        public PaymentPageFaceliftScrollItem WithPaymentPageKind(PaymentPageFaceliftKind kind)
        {
            _ppKind = kind;
            return this;
        }


        private void OnBuyClicked(PaymentPageTemplateCardModel card, PaymentPageTemplateOptionModel option)
        {
            // Adds the current card holder to the card and option reported by the presenters.
            BuyClicked(card, option, _cardHolder);
        }

        private IPaymentPageTemplateCardPresentersGroup BuildView(UIFactory uiFactory)
        {
            // The kind goes as an int to the UI factory's scene lookup and unchanged to the
            // presenter group factory.
            var view = uiFactory.Create<PaymentPageTemplateCardView, MultiSceneResourceAttribute>(true, (int)_ppKind);
            return _presentersGroupFactory(view, _ppKind);
        }

        protected override void InitializeComponents ()
        {
            // Must run before InitSingleCardView, which adds the card view to this container.
            _placeItemsContainer = _sceneObject.FindById <ControlNode> ("PlaceItemsContainer");

            base.InitializeComponents ();
        }
    }
}
