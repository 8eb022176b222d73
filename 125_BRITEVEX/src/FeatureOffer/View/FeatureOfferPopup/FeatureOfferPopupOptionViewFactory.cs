/*
 * Creates the option views of a multi-option offer popup, one for each entry of a settings
 * dictionary keyed by slot index. CreateFeatureOfferPopupOptionViews walks the slots in order,
 * CreateOptionView picks the view class by offer type, and GetDecoyOfferOptionViewIndex turns the
 * option size into a scene resource index. The result is all or nothing: one null view or a
 * cancellation makes the whole call return null.
 */
using System;
using System.Collections.Generic;
using BRITEVEX.FeatureOffer.Model;
using System.Threading;
using System.Threading.Tasks;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.FeatureOffer.API;
using BRITEVEX.FeatureOffer.Enum;

namespace BRITEVEX.FeatureOffer.View.FeatureOfferPopup
{
    public class FeatureOfferPopupOptionViewFactory : IFeatureOfferPopupOptionViewFactory
    {
        private readonly UIFactory _uiFactory;

        public FeatureOfferPopupOptionViewFactory(UIFactory uiFactory)
        {
            _uiFactory = uiFactory;
        }
        
        public async Task<Dictionary<int, IFeatureOfferOptionView>> CreateFeatureOfferPopupOptionViews(FeatureOfferModel offer, Dictionary<int, FeatureOfferOptionType> optionViewsSettings, CancellationToken token)
        {
            var optionViews = new Dictionary<int, IFeatureOfferOptionView>();

            // Keys are read as 0 to Count-1, so the settings must use contiguous keys starting at
            // 0; a gap makes the dictionary indexer throw KeyNotFoundException. An empty
            // dictionary yields an empty result.
            for (var index = 0; index < optionViewsSettings.Count; index++)
            {
                var optionView = await CreateOptionView(offer, optionViewsSettings[index], token);
                if (optionView == null || token.IsCancellationRequested)
                {
                    // Views created in earlier iterations are not returned. With any offer type
                    // other than DecoyOffer or RaffleTickets, the first slot is already null, so a
                    // non-empty settings dictionary always leads here.
                    return null;
                }
                
                optionViews.Add(index, optionView);
            }
            
            return optionViews;
        }

        private async Task<IFeatureOfferOptionView> CreateOptionView(FeatureOfferModel offer, FeatureOfferOptionType optionViewsSetting, CancellationToken token)
        {
            switch (offer.OfferType)
            {
                case FeatureOfferType.DecoyOffer:
                case FeatureOfferType.RaffleTickets:
                    var decoyOfferIndex = GetDecoyOfferOptionViewIndex(optionViewsSetting);
                    return await _uiFactory.CreateAsync<FeatureOfferDecoyOfferOptionView, MultiSceneResourceAttribute>(true, decoyOfferIndex, token);

                default:
                    return null;
            }
        }

        /// <summary>
        /// Maps each option size to a scene index. For example, settings {0: Large, 1: Small}
        /// create views from indices 2 and 0. Any other value falls back to 0, the same as Small.
        /// </summary>
        private static int GetDecoyOfferOptionViewIndex(FeatureOfferOptionType optionViewsSetting)
        {
            switch (optionViewsSetting)
            {
                case FeatureOfferOptionType.Small:
                    return 0;
                case FeatureOfferOptionType.Medium:
                    return 1;
                case FeatureOfferOptionType.Large:
                    return 2;
                default:
                    return 0;
            }
        }
    }
}
