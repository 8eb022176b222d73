/*
 * Base builder that turns one tile configuration into tile view models. It makes one model per
 * unused option of the first unused payment page of the subclass's PaymentPageType. Subclasses set
 * only the tile type, the page type and the main SKU. Each option it takes is marked IsUsed on the
 * shared payment pages model, so later tiles and tabs in the same build skip it. The page itself
 * is not marked used here, so later tiles return to the same page until its options run out.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.SlotoStore.Core.Model.PaymentPage;
using BRITEVEX.SlotoStore.DynamicAssets.Dto;
using BRITEVEX.SlotoStore.Service.StoreBonus.Model;
using BRITEVEX.SlotoStore.ViewModel.Builder.Interfaces;
using BRITEVEX.SlotoStore.ViewModel.Builder.Tiles.Interfaces;
using BRITEVEX.SlotoStore.ViewModel.Tiles;
using BRITEVEX.SlotoStore.ViewModel.Tiles.Info;
using BRITEVEX.SlotoStore.ViewModel.Tiles.Info.Benefits;
using SF.Common.Model;

namespace BRITEVEX.SlotoStore.ViewModel.Builder.Tiles
{
    public abstract class SlotoStorePaymentPageTilesBuilder : ISlotoStoreTileModelBuilder
    {
        private readonly ISlotoStoreConfigurationConverter _configurationConverter;
        
        public abstract SlotoStoreTileType SupportedType { get; }
        
        protected abstract PaymentPageType PaymentPageType { get; }
        
        protected abstract SkuId MainSkuId { get; }
        
        protected SlotoStorePaymentPageTilesBuilder(ISlotoStoreConfigurationConverter configurationConverter)
        {
            _configurationConverter = configurationConverter;
        }
        
        public List<SlotoStoreTileViewModel> Build(SlotoStoreTileConfigurationDto tile, SlotoStoreGridModelBuilderParam builderParam)
        {
            // An empty result means the tile adds nothing; this happens when the size string is
            // unknown or no matching unused page exists.
            var result = new List<SlotoStoreTileViewModel>(0);
            if (!_configurationConverter.TryGetTileSize(tile.size, out SlotoStoreTileSize tileSize))
            {
                return result;
            }
            
            var pageModel = builderParam
                .PaymentPagesModel
                .PaymentPages
                .FirstOrDefault(pp => pp.PageType == PaymentPageType && !pp.IsUsed);
            if (pageModel == null)
            {
                return result;
            }

            // A positive optionsAmount caps how many options this tile takes, while zero or
            // negative takes all that remain. Example: optionsAmount 2 on a page whose options are
            // used, free, free, free takes options 1 and 2.
            var optionsCount = tile.optionsAmount > 0 ? tile.optionsAmount : pageModel.Options.Length;
            // j scans every option while i counts only the options taken, so used options do not
            // count toward the cap.
            for (int i = 0, j = 0; j < pageModel.Options.Length && i < optionsCount; j++)
            {
                if (pageModel.Options[j].IsUsed)
                {
                    continue;
                }
                
                pageModel.Options[j].IsUsed = true;
                // A model is sticky only if it holds the page's first option; when option 0 was
                // already taken, nothing from this tile is sticky even if tile.sticky is set.
                result.Add(new SlotoStoreTileViewModel(j == 0 && tile.sticky, BuildTileContent(pageModel.Options[j], pageModel.PageId), tileSize));
                i++;
            }
            
            return result;
        }

        /// <summary>
        /// Wraps the option in a single content item with null streams, empty text, and empty
        /// advertisement and store bonus info. Bundle SKU states become benefit infos built from
        /// their current state, which the grid builder later ranks into package size indexes.
        /// </summary>
        private List<SlotoStoreTileContent> BuildTileContent(SlotoStoreOptionModel option, int paymentPageId)
        {
            var result = new List<SlotoStoreTileContent>();
            result.Add(new SlotoStoreTileContent(Stream.Null, Stream.Null, string.Empty, SlotoStoreAdvertisementTileInfo.Empty,
                new SlotoStorePaymentPageTileInfo(
                    option.OptionId,
                    option.Cost,
                    option.OldCost,
                    option.CurrencyId,
                    option.MobileProductName,
                    option.MobileProductId,
                    option.PageAttributeId,
                    option.PaymentTypeId,
                    option.BundleId,
                    option.Bundle.Select(skuState => new SlotoStoreBenefitInfo(skuState.CurrentSkuState)).ToArray(),
                    paymentPageId),
                SupportedType, SlotoStoreStoreBonusModel.Empty));
            return result;
        }
    }
}
