/*
 * Applies a whole sequence of benefit models to one indication holder view, unlike the
 * single-benefit customizer keyed by SKU.
 */
using System.Collections.Generic;
using PaymentPageTemplate.API.Model.Benefits;
using BRITEVEX.Shared.Benefits;

namespace BRITEVEX.FeatureOffer.View.Customizers.BenefitIndication {
    public interface IFeatureOfferBenefitIndicationHolderCustomizer {
        void Customize(
            IEnumerable<PaymentPageTemplateBenefitModel> benefitModels,
            IFeatureOfferBenefitIndicationHolderView view
        );
    }
}
