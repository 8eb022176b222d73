/*
 * Builds a popup presenter from a popup view and the offer model that the popup displays.
 */
using BRITEVEX.FeatureOffer.Model;
using BRITEVEX.FeatureOffer.View.FeatureOfferPopup;

namespace BRITEVEX.FeatureOffer.Presenter.FeatureOfferPopup.Factory {
    public interface IFeatureOfferPopupPresenterFactory {
        IFeatureOfferPopupPresenter CreateFeatureOfferPopupPresenter(
            IFeatureOfferPopup popup,
            FeatureOfferModel offer
        );
    }
}
