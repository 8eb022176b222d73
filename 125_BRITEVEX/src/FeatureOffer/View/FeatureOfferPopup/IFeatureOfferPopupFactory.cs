/*
 * Creates a popup for an offer model asynchronously; the token lets the creation be cancelled
 * before the popup is returned.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.FeatureOffer.Model;

namespace BRITEVEX.FeatureOffer.View.FeatureOfferPopup {
    public interface IFeatureOfferPopupFactory {
        Task<IFeatureOfferPopup> CreateFeatureOfferPopup(
            FeatureOfferModel offer, 
            CancellationToken token
        );
    }
}
