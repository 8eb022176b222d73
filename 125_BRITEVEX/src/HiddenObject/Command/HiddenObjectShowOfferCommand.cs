/*
 * Shows a purchase offer when a hidden-object round needs one, preferring a personal offer and
 * falling back to a hints offer. When the extra-time feature is enabled, it looks up the active
 * personal offer. If that offer's type is in the offer map, it is triggered as the mapped feature
 * offer with its payment page. Otherwise a COHints feature offer is triggered, carrying the
 * transaction source as its id. The aboveAndImmediately flag picks the display type on both paths.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.FeatureOffer.API;
using BRITEVEX.PersonalOffers.API.Model;
using BRITEVEX.Segmentation.API;

namespace BRITEVEX.HiddenObject.Command
{
    public class HiddenObjectShowOfferCommand
    {
        private readonly IFeatureProvider _featureProvider;
        private readonly IFeatureOfferService _featureOfferService;
        private readonly PersonalOffers.API.Service.IPersonalOffersService _personalOffersService;

        /// <summary>
        /// Only these two personal offer types can be shown here; an active offer of any other type
        /// falls back to the hints offer.
        /// </summary>
        private readonly Dictionary<PersonalOfferType, FeatureOfferType> _offerMap = new Dictionary<PersonalOfferType, FeatureOfferType>
        {
            {PersonalOfferType.Regular, FeatureOfferType.StarterPackage},
            {PersonalOfferType.HiddenObject, FeatureOfferType.HiddenObjectsEventFeatureOffer}
        };

        public HiddenObjectShowOfferCommand(IFeatureProvider featureProvider, IFeatureOfferService featureOfferService, PersonalOffers.API.Service.IPersonalOffersService personalOffersService)
        {
            _featureProvider = featureProvider;
            _featureOfferService = featureOfferService;
            _personalOffersService = personalOffersService;
        }

        public async Task<Unit> Execute(TransactionSourceType transactionSourceType, FeatureOfferTrigger trigger, CancellationToken stopToken, bool aboveAndImmediately = false)
        {
            bool offerWasTriggered = false;
            if (_featureProvider.IsFeatureIdEnabled(GameFeatureString.HiddenObjectsExtraTime))
            {
                offerWasTriggered = await TriggerPersonalOffer(trigger, aboveAndImmediately, stopToken);
            }

            // Also reached when the extra-time feature is disabled, so the hints offer is the
            // default path.
            if (!offerWasTriggered)
            {
                await TriggerHintOffer(trigger, transactionSourceType, aboveAndImmediately, stopToken);
            }

            return Unit.Nothing;
        }

        private Task TriggerHintOffer(FeatureOfferTrigger featureOfferTrigger, TransactionSourceType transactionSourceType, bool aboveAndImmediately, CancellationToken stopToken)
        {
            var displayOfferType = aboveAndImmediately ? FeatureOfferDisplayType.AboveUIAndImmediately : FeatureOfferDisplayType.AboveUI;

            // The transaction source enum is cast to long so its numeric value serves as the
            // source id.
            var featureOfferData = new FeatureOfferData(featureOfferTrigger, FeatureOfferType.COHints, displayTrigger: displayOfferType, transactionSourceId: (long) transactionSourceType);
            return _featureOfferService.Trigger(featureOfferData, stopToken);
        }

        private async Task<bool> TriggerPersonalOffer(FeatureOfferTrigger featureOfferTrigger, bool aboveAndImmediately, CancellationToken stopToken)
        {
            var displayOfferType = aboveAndImmediately ? FeatureOfferDisplayType.AboveUIAndImmediately : FeatureOfferDisplayType.AboveUI;
            var offer = await _personalOffersService.GetActiveOffer();
            // A null active offer, or one whose type is not in the map, returns false so the
            // caller shows hints instead.
            if (offer != null && _offerMap.ContainsKey(offer.OfferTypeId))
            {
                var featureOfferData = new FeatureOfferData(featureOfferTrigger, _offerMap[offer.OfferTypeId], offer.PaymentPageId, displayOfferType);
                await _featureOfferService.Trigger(featureOfferData, stopToken);
                // Returns true once the trigger call has completed, whatever the feature offer
                // service did with it.
                return true;
            }

            return false;
        }
    }
}
