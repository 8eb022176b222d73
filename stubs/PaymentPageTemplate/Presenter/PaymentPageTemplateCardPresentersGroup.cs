// Stand-in for the payment page library's card presenters (PaymentPageTemplate.Presenter.PaymentPageTemplateCardPresentersGroup):
// shows a card holder's card on a card view: the amount its option's main benefit gives and its price (the currency
// formatter's); the buy button buys that option, the benefits button opens the card's benefits.
using System;
using System.Globalization;
using System.Linq;
using Monosyne.Scene.V3;
using PaymentPageTemplate.API;
using PaymentPageTemplate.API.Model;
using PaymentPageTemplate.View;

namespace PaymentPageTemplate.Presenter
{
    public class PaymentPageTemplateCardPresentersGroup : IPaymentPageTemplateCardPresentersGroup
    {
        /// <summary>Made by the container for a card view of a payment page kind.</summary>
        public delegate PaymentPageTemplateCardPresentersGroup Factory(PaymentPageTemplateCardView view, PaymentPageFaceliftKind kind);

        private readonly PaymentPageTemplateCardView _view;
        private readonly ICurrencyFormatter _currencyFormatter;
        private PaymentPageTemplateCardModel _card;
        private PaymentPageTemplateOptionModel _option;

        public PaymentPageTemplateCardPresentersGroup(PaymentPageTemplateCardView view, PaymentPageFaceliftKind kind, ICurrencyFormatter currencyFormatter)
        {
            _view = view;
            Kind = kind;
            _currencyFormatter = currencyFormatter;
            _view.BuyBtn.Clicked += () =>
            {
                if (_card != null && _option != null)
                    BuyClicked(_card, _option);
            };
            _view.BenefitsBtn.Clicked += () =>
            {
                if (_card != null)
                    BenefitsOpened(_card);
            };
        }

        public event Action<PaymentPageTemplateCardModel, PaymentPageTemplateOptionModel> BuyClicked = (card, option) => { };

        public event Action BenefitsScrolling = () => { };

        public event Action<PaymentPageTemplateCardModel> BenefitsOpened = card => { };

        public PaymentPageFaceliftKind Kind { get; }

        public ContainerNode ViewContainer => _view;

        public void SetData(PaymentPageTemplateCardHolderModel holder)
        {
            _card = holder?.Cards?.FirstOrDefault();
            _option = _card?.Options?.FirstOrDefault();
            var amount = _option?.MainBenefits?.FirstOrDefault()?.Data?.Value<double?>("amount");
            _view.AmountTxt.Text = amount?.ToString("N0", CultureInfo.InvariantCulture) ?? string.Empty;
            _view.PriceTxt.Text = _option != null ? _currencyFormatter.FormatCostWithSign(_option) : string.Empty;
        }
    }
}
