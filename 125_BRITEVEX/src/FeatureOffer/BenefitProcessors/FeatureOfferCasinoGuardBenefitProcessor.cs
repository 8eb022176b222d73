    /*
     * Publishes a CasinoGuard JarBought event when a bought feature-offer option carries a benefit
     * with SKU 200054. Process takes the benefits of the card that matches the option id and falls
     * back to the offer's payment benefits. It publishes at most once per call, however many
     * benefits match.
     */
    using BRITEVEX.FeatureOffer.Model;
    using EventBus;
    using EventBus.Extensions;
    using Monosyne.Ext;
    using PaymentPageTemplate.API.Model;
    using System.Linq;

    namespace BRITEVEX.FeatureOffer.BenefitProcessors
    {
        public class FeatureOfferCasinoGuardBenefitProcessor : IFeatureOfferBenefitProcessor
        {
            private readonly IEventBusPublisher _eventBusPublisher;

            public FeatureOfferCasinoGuardBenefitProcessor(IEventBusPublisher eventBusPublisher)
            {
                _eventBusPublisher = eventBusPublisher;
            }

            public void Process(FeatureOfferModel featureOffer, int optionId)
            {
                // Takes the card for that option id from the first holder that contains the option.
                var benefitModels = featureOffer.CardHolderModels
                    .FirstOrDefault(holder => holder.GetCardByOptionId(optionId) != PaymentPageTemplateCardModel.Empty)
                    ?.GetCardByOptionId(optionId)
                    ?.Benefits;
                // When no holder has the option, or its card has no benefit list, the offer-wide
                // payment benefits are checked instead.
                benefitModels = benefitModels ?? featureOffer.PaymentBenefits;

                // If the fallback is also null or empty, nothing is published.
                if (benefitModels.IsNullOrEmpty() == false)
                {
                    if (benefitModels.Any(b => (long)b.SkuId == 200054))
                    {
                        _eventBusPublisher.PublishSimple("BRITEVEX.CasinoGuard", "JarBought");
                    }
                }
            }
        }
    }
