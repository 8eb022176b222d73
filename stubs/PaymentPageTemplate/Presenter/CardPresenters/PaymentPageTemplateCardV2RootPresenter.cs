// Stand-in for the payment page library's offer card presenter
// (PaymentPageTemplate.Presenter.CardPresenters.PaymentPageTemplateCardV2RootPresenter): an offer's card on its view
// (View, held by ViewContainer): its price and amount; the buy button buys it; at the offer's end it is expired
// (Expired is raised once); a coupon applied to the page plays its coupon animation.
using System;
using System.Globalization;
using System.Linq;
using Monosyne.Scene.V3;
using PaymentPageTemplate.API;
using PaymentPageTemplate.View;
using PaymentPageTemplate.ViewModel;

namespace PaymentPageTemplate.Presenter.CardPresenters
{
    public class PaymentPageTemplateCardV2RootPresenter
    {
        private readonly PaymentPageTemplateCardV2ViewModel _model;
        private bool _expired;

        public PaymentPageTemplateCardV2RootPresenter(PaymentPageTemplateCardView view, PaymentPageTemplateCardV2ViewModel model,
            ICurrencyFormatter currencyFormatter, bool shouldShowCouponAnimation)
        {
            View = view;
            _model = model;
            ShowsCoupon = shouldShowCouponAnimation;
            var amount = model.Option?.MainBenefits?.FirstOrDefault()?.Data?.Value<double?>("amount");
            view.AmountTxt.Text = amount?.ToString("N0", CultureInfo.InvariantCulture) ?? string.Empty;
            view.PriceTxt.Text = model.Option != null ? currencyFormatter.FormatCostWithSign(model.Option) : string.Empty;
            view.BuyBtn.Clicked += () =>
            {
                if (!IsExpired)
                    BuyClicked(_model);
            };
        }

        public event Action<PaymentPageTemplateCardV2ViewModel> BuyClicked = model => { };

        public event Action Expired = () => { };

        public PaymentPageTemplateCardView View { get; }

        public ContainerNode ViewContainer => View;

        public bool IsExpired => _expired || _model.IsExpired;

        /// <summary>Whether the card plays the coupon animation when the page's coupon is applied.</summary>
        public bool ShowsCoupon { get; }

        /// <summary>Whether the coupon animation has played.</summary>
        public bool CouponAnimationPlayed { get; private set; }

        public void StartCouponAnimation()
        {
            CouponAnimationPlayed = true;
            View.PostStateMachineEvent("coupon");
        }

        /// <summary>The offer has ended: raised once.</summary>
        public void Expire()
        {
            if (_expired)
                return;
            _expired = true;
            Expired();
        }
    }
}
