/*
 * Customizes one benefit indication on a holder view; SupportedSku names the single SKU that this
 * customizer handles.
 */
using PaymentPageTemplate.API.Model.Benefits;
using BRITEVEX.Shared.Benefits;
using SF.Common.Model;

namespace BRITEVEX.FeatureOffer.View.Customizers.BenefitIndication {
    public interface IFeatureOfferBenefitIndicationCustomizer {
        SkuId SupportedSku { get; }
        
        void Customize(
            PaymentPageTemplateBenefitModel benefitModel, 
            IFeatureOfferBenefitIndicationHolderView view
        );
    }
}
