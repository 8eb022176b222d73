/*
 * Creates option views asynchronously for an offer from a map of int keys to option types. The
 * views come back as a map with int keys, and a cancellation token can stop the work.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.FeatureOffer.Enum;
using BRITEVEX.FeatureOffer.Model;

namespace BRITEVEX.FeatureOffer.View.FeatureOfferPopup {
    public interface IFeatureOfferPopupOptionViewFactory {
        Task<Dictionary<int, IFeatureOfferOptionView>>
            CreateFeatureOfferPopupOptionViews(
                FeatureOfferModel offer,
                Dictionary<int, FeatureOfferOptionType> optionViewsSettings,
                CancellationToken token
            );
    }
}
