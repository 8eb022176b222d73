/*
 * Popup variant with options: it exposes the option type settings keyed by int and accepts each
 * created option view at an index.
 */
using System.Collections.Generic;
using BRITEVEX.FeatureOffer.Enum;

namespace BRITEVEX.FeatureOffer.View.FeatureOfferPopup {
    public interface IFeatureOfferPopupWithOptions : IFeatureOfferPopup {
        Dictionary<int, FeatureOfferOptionType> OptionViewsSettings { get; }

        void SetOptionViewByIndex(IFeatureOfferOptionView optionView, int optionViewIndex);
    }
}
