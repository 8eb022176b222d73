/*
 * Sets up the hints offer popup's single buy button. The payment option's cost is formatted with
 * its sign, and that text goes to the view together with the option's CanBePurchaseWithSlotoBucks
 * flag.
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
    public class FeatureOfferHintsBuyPopupPresenter : FeatureOfferPopupPresenterBase<View.FeatureOfferHintsBuyPopup>
    {
        private readonly ICurrencyFormatter _currencyFormatter;

        public FeatureOfferHintsBuyPopupPresenter(PresenterParameters parameters, FeatureOfferModel featureOfferModel, IFeatureOfferBenefitIndicationHolderCustomizer featureOfferBenefitIndicationHolderCustomizer, IEnumerable<IFeatureOfferDynamicAssetsCustomizer> featureDynamicAssetsCustomizers, ICurrencyFormatter currencyFormatter)
            : base(parameters, featureOfferModel, featureOfferBenefitIndicationHolderCustomizer, featureDynamicAssetsCustomizers, nameof(FeatureOfferHintsBuyPopupPresenter))
        {
            _currencyFormatter = currencyFormatter;
        }

        public override void SetViewComponents()
        {
            // When the template is invalid, PaymentOption logs an error and returns the Empty
            // option, so the formatter can receive that Empty option.
            string paymentOptionCostText = _currencyFormatter.FormatCostWithSign(FeatureOfferModel.PaymentOption);

            // Each PaymentOption access reruns the property's guard, so this line can log the same
            // error twice more.
            View.SetButton(FeatureOfferModel.PaymentOption != null && FeatureOfferModel.PaymentOption.CanBePurchaseWithSlotoBucks, paymentOptionCostText);
        }
    }
}
