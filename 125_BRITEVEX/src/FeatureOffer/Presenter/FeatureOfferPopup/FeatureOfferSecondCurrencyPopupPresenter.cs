/*
 * Sets up the popup that the factory uses for cashback, bonus and short cashback confirmation
 * offers. The buy button state comes from the payment option's CanBePurchaseWithSlotoBucks flag,
 * and the price text comes from the currency formatter.
 */
using BRITEVEX.Presenters.Presenter;
using PaymentPageTemplate.API;
using BRITEVEX.FeatureOffer.Model;
using BRITEVEX.FeatureOffer.View;
using BRITEVEX.FeatureOffer.View.Customizers.BenefitIndication;
using BRITEVEX.FeatureOffer.View.Customizers.DynamicAssets;
using System.Collections.Generic;

namespace BRITEVEX.FeatureOffer.Presenter.FeatureOfferPopup
{
    public class FeatureOfferSecondCurrencyPopupPresenter : FeatureOfferPopupPresenterBase<View.FeatureOfferSecondCurrencyPopup>
    {
        private readonly ICurrencyFormatter _currencyFormatter;

        public FeatureOfferSecondCurrencyPopupPresenter(PresenterParameters parameters, FeatureOfferModel featureOfferModel, IFeatureOfferBenefitIndicationHolderCustomizer featureOfferBenefitIndicationHolderCustomizer, IEnumerable<IFeatureOfferDynamicAssetsCustomizer> featureDynamicAssetsCustomizers, ICurrencyFormatter currencyFormatter)
            : base(parameters, featureOfferModel, featureOfferBenefitIndicationHolderCustomizer, featureDynamicAssetsCustomizers, nameof(FeatureOfferSecondCurrencyPopupPresenter))
        {
            _currencyFormatter = currencyFormatter;
        }

        public override void SetViewComponents()
        {
            // Each PaymentOption read reruns the template guard, so an invalid template logs two
            // errors and both calls receive the Empty option.
            View.SetBuyButton(FeatureOfferModel.PaymentOption.CanBePurchaseWithSlotoBucks);
            View.SetPrice(_currencyFormatter.FormatCostWithSign(FeatureOfferModel.PaymentOption));
        }
    }
}
