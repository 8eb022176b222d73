/*
 * Applies a feature offer's benefit for one chosen option id.
 */
using BRITEVEX.FeatureOffer.Model;

namespace BRITEVEX.FeatureOffer.BenefitProcessors {
    public interface IFeatureOfferBenefitProcessor {
        void Process(FeatureOfferModel featureOffer, int optionId);
    }
}
