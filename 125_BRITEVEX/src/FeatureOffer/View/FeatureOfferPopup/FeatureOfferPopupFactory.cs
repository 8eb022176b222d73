/*
 * Builds the popup for a feature offer by switching on its OfferType and asking the UIFactory for
 * the matching popup class, awaiting creation with the caller's token. Several offer types share
 * one popup class. Any type without a case, such as None, throws NotSupportedException instead of
 * returning null.
 */
using System;
using BRITEVEX.FeatureOffer.Model;
using System.Threading;
using System.Threading.Tasks;
using SF.Common.View;
using BRITEVEX.FeatureOffer.API;

namespace BRITEVEX.FeatureOffer.View.FeatureOfferPopup
{
    public class FeatureOfferPopupFactory : IFeatureOfferPopupFactory
    {
        private readonly UIFactory _uiFactory;

        public FeatureOfferPopupFactory(UIFactory uiFactory)
        {
            _uiFactory = uiFactory;
        }
        
        public async Task<IFeatureOfferPopup> CreateFeatureOfferPopup(FeatureOfferModel offer, CancellationToken token)
        {
            switch (offer.OfferType)
            {
                case FeatureOfferType.Cards:
                case FeatureOfferType.Avatars:
                case FeatureOfferType.DoorTickets:
                    // These three types share FeatureOfferBuyPopup. It is created through
                    // CreateAsync with MultiSceneResourceAttribute, passing the offer's
                    // SceneResourceIndex as the scene resource index. Every other branch uses
                    // CreateAndInitializeAsync without an index.
                    return await _uiFactory.CreateAsync<FeatureOfferBuyPopup, SF.Common.UI.MultiSceneResourceAttribute>(true, offer.ResourcesData.SceneResourceIndex, token);
                
                case FeatureOfferType.Hints:
                    return await _uiFactory.CreateAndInitializeAsync<FeatureOfferHintsBuyPopup>(token);
                
                case FeatureOfferType.SlotoBucks:
                case FeatureOfferType.Coins:
                case FeatureOfferType.SecondCurrencyToSlotoBucks:
                    return await _uiFactory.CreateAndInitializeAsync<FeatureOfferSecondCurrencyPopup>(token);
                
                case FeatureOfferType.RollingOffer:
                    return await _uiFactory.CreateAndInitializeAsync<FeatureOfferRollingOfferPopup>(token);
                    
                case FeatureOfferType.DecoyOffer:
                case FeatureOfferType.RaffleTickets:
                    // Raffle ticket offers reuse the decoy offer popup.
                    // FeatureOfferPopupOptionViewFactory likewise builds decoy option views for
                    // both of these types.
                    return await _uiFactory.CreateAndInitializeAsync<FeatureOfferDecoyOfferPopup>(token);
                
                case FeatureOfferType.DoubleOffer:
                    return await _uiFactory.CreateAndInitializeAsync<FeatureOfferDoubleOfferPopup>(token);
                
                default:
                    throw new NotSupportedException($"{nameof(FeatureOfferPopupFactory)} :: Unsupported offer type {offer.OfferType}");
            }
        }
    }
}
