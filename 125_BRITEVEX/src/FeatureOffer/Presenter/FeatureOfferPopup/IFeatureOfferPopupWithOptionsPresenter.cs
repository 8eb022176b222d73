/*
 * Adds option support: the presenter reports the option type needed for each int key and receives
 * the built option views, again keyed by int.
 */
using System.Collections.Generic;
using BRITEVEX.FeatureOffer.Enum;
using BRITEVEX.FeatureOffer.View;

namespace BRITEVEX.FeatureOffer.Presenter.FeatureOfferPopup {
    public interface IFeatureOfferPopupWithOptionsPresenter : IFeatureOfferPopupPresenter {
        Dictionary<int, FeatureOfferOptionType> GetOptionViewsSettings();

        void SetOptionViews(Dictionary<int, IFeatureOfferOptionView> optionViews);
    }
}
