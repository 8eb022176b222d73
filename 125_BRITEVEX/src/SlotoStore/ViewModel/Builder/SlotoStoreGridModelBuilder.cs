/*
 * Turns a grid configuration into per-tab arrays of tile view models. Build skips tabs whose type
 * is unknown or that have no tiles, and routes the rest by section type. Offers and boosters tabs
 * get fixed lists of three tiles with empty content. Coins and gems tabs hand each tile to the
 * matching tile builder and then merge adjacent small tiles. Last, payment page benefits for SKU
 * ids "0" and "37" are ranked by amount per tab. Tile builders mark payment page options as used
 * in the shared builderParam, so the order of tabs and tiles in the configuration decides which
 * options each tile receives.
 */
using System.Collections.Generic;
using System.Linq;
using Monosyne.Ext;
using BRITEVEX.SkuHandler.API.Model.Data;
using BRITEVEX.SlotoStore.DynamicAssets.Dto;
using BRITEVEX.SlotoStore.ViewModel.Builder.Interfaces;
using BRITEVEX.SlotoStore.ViewModel.Builder.Tiles.Interfaces;
using BRITEVEX.SlotoStore.ViewModel.Tiles;
using BRITEVEX.SlotoStore.ViewModel.Tiles.Info;
using BRITEVEX.SlotoStore.ViewModel.Tiles.Info.Benefits;

namespace BRITEVEX.SlotoStore.ViewModel.Builder
{
    public class SlotoStoreGridModelBuilder : ISlotoStoreGridModelBuilder
    {
        private readonly ISlotoStoreConfigurationConverter _configurationConverter;

        /// <summary>
        /// Searched in array order: the first builder whose SupportedType matches a tile's type
        /// handles it, and any later builder of the same type is never used.
        /// </summary>
        private readonly ISlotoStoreTileModelBuilder[] _tileBuilders;

        public SlotoStoreGridModelBuilder(ISlotoStoreConfigurationConverter configurationConverter, ISlotoStoreTileModelBuilder[] tileBuilders)
        {
            _configurationConverter = configurationConverter;
            _tileBuilders = tileBuilders;
        }

        public SlotoStoreGridModel Build(SlotoStoreGridConfigurationDto gridConfiguration, SlotoStoreGridModelBuilderParam builderParam)
        {
            // Add throws ArgumentException if two tabs resolve to the same section type, for
            // example two "coins" tabs.
            var tileModelsPerTab = new Dictionary<SlotoStoreSectionType, SlotoStoreTileViewModel[]>();
            foreach (var tabConfiguration in gridConfiguration.tabs)
            {
                if (!_configurationConverter.TryGetSectionType(tabConfiguration.tabType, out SlotoStoreSectionType sectionType) ||
                    tabConfiguration.tiles.IsNullOrEmpty())
                {
                    continue;
                }

                if (sectionType == SlotoStoreSectionType.LiveOffers)
                {
                    tileModelsPerTab.Add(sectionType, BuildOffersTab(tabConfiguration.tiles, builderParam));
                }
                else if (sectionType == SlotoStoreSectionType.Coins ||
                         sectionType == SlotoStoreSectionType.Gems)
                {
                    tileModelsPerTab.Add(sectionType, BuildCoinsTab(tabConfiguration.tiles, builderParam));
                }
                else if (sectionType == SlotoStoreSectionType.Boosters)
                {
                    tileModelsPerTab.Add(sectionType, BuildBoostersTab(tabConfiguration.tiles, builderParam));
                }
            }

            // Ranking runs separately for each tab, so a benefit's PackageSizeIndex reflects only
            // the other benefits in its own tab.
            foreach (var tabModels in tileModelsPerTab)
            {
                AddPackageSizeIndexes(tabModels.Value, "0");
                AddPackageSizeIndexes(tabModels.Value, "37");
            }

            return new SlotoStoreGridModel(tileModelsPerTab);
        }

        private SlotoStoreTileViewModel[] BuildOffersTab(SlotoStoreTileConfigurationDto[] tiles, SlotoStoreGridModelBuilderParam builderParam)
        {
            return new[]
            {
                new SlotoStoreTileViewModel(false, new List<SlotoStoreTileContent>() { SlotoStoreTileContent.Empty }, SlotoStoreTileSize.Large),
                new SlotoStoreTileViewModel(false, new List<SlotoStoreTileContent>() { SlotoStoreTileContent.Empty }, SlotoStoreTileSize.Standard),
                new SlotoStoreTileViewModel(false, new List<SlotoStoreTileContent>() { SlotoStoreTileContent.Empty }, SlotoStoreTileSize.Large)
            };
        }

        private SlotoStoreTileViewModel[] BuildCoinsTab(SlotoStoreTileConfigurationDto[] tiles, SlotoStoreGridModelBuilderParam builderParam)
        {
            var result = new List<SlotoStoreTileViewModel>();
            foreach (var tile in tiles)
            {
                // Only the first sticky model survives: once any built model is sticky, each later
                // tile has its sticky flag cleared on the configuration DTO itself, which changes
                // the caller's object.
                if (result.Any(tileModel => tileModel.IsSticky))
                {
                    tile.sticky = false;
                }

                if (_configurationConverter.TryGetTileType(tile.type, out SlotoStoreTileType tileType))
                {
                    var tileBuilder = _tileBuilders.FirstOrDefault(builder => builder.SupportedType == tileType);
                    if (tileBuilder != null)
                    {
                        // A builder may return an empty list, for example when the tile's size
                        // string is unknown, so that tile adds nothing.
                        result.AddRange(tileBuilder.Build(tile, builderParam));
                    }
                }
            }
            
            // Small tiles are merged only after all tiles are built, so pairs can form across
            // models that came from different tile configurations.
            return FilterTileModels(result).ToArray();
        }

        private SlotoStoreTileViewModel[] BuildBoostersTab(SlotoStoreTileConfigurationDto[] tiles, SlotoStoreGridModelBuilderParam builderParam)
        {
            return new[]
            {
                new SlotoStoreTileViewModel(false, new List<SlotoStoreTileContent>() { SlotoStoreTileContent.Empty }, SlotoStoreTileSize.Large),
                new SlotoStoreTileViewModel(false, new List<SlotoStoreTileContent>() { SlotoStoreTileContent.Empty }, SlotoStoreTileSize.Large),
                new SlotoStoreTileViewModel(false, new List<SlotoStoreTileContent>() { SlotoStoreTileContent.Empty }, SlotoStoreTileSize.Large)
            };
        }

        /// <summary>
        /// Merges each pair of consecutive Small models into one. The first model keeps its content
        /// and gains the second's first content item, and the second model is dropped. Example:
        /// sizes Small, Small, Small, Large give three models: a merged Small with two contents, a
        /// lone Small, and the Large. Models of other sizes, and a Small with no Small after it,
        /// pass through unchanged. The first model's content list is changed in place.
        /// </summary>
        private List<SlotoStoreTileViewModel> FilterTileModels(List<SlotoStoreTileViewModel> models)
        {
            var result = new List<SlotoStoreTileViewModel>();
            for (int i = 0; i < models.Count; i++)
            {
                if (models[i].Size == SlotoStoreTileSize.Small)
                {
                    if (i < models.Count - 1 && models[i + 1].Size == SlotoStoreTileSize.Small)
                    {
                        // Takes only index 0 of the absorbed model; the payment page builders
                        // create each model with exactly one content item.
                        models[i].TileContentModels.Add(models[i + 1].TileContentModels[0]);
                        result.Add(models[i]);
                        // Skips the absorbed model so that it is not added or paired again.
                        i++;
                    }
                    else
                    {
                        result.Add(models[i]);
                    }
                }
                else
                {
                    result.Add(models[i]);
                }
            }

            return result;
        }

        /// <summary>
        /// Gathers every bundle benefit with the given SKU id from all payment page tile infos in
        /// the tab. It sorts them by amount, smallest first, and writes each one's rank into
        /// PackageSizeIndex. Benefits in non-payment-page tiles are ignored. GetData must return an
        /// amount model for every matching benefit.
        /// </summary>
        private void AddPackageSizeIndexes(SlotoStoreTileViewModel[] tileModels, string mainSkuId)
        {
            var filteredBenefits = tileModels
                .SelectMany(tileModel => tileModel.TileContentModels)
                .Select(tileContent => tileContent.Info)
                .Where(tileInfo => tileInfo is SlotoStorePaymentPageTileInfo)
                .SelectMany(tileInfo => ((SlotoStorePaymentPageTileInfo)tileInfo).Bundle)
                .Where(benefit => benefit.SkuModel.SkuId == mainSkuId)
                .OrderBy(benefit => benefit.SkuModel.GetData<SkuDataAmountModel>().Amount)
                .ToArray();

            // With fewer than five benefits, ranks start at 1; otherwise they start at 0. Three
            // benefits get 1, 2 and 3, while five get 0 to 4.
            bool needToShiftByOne = filteredBenefits.Length < 5; 
            
            for (int i = 0; i < filteredBenefits.Length; i++)
            {
                int index = needToShiftByOne ? i + 1 : i;
                filteredBenefits[i].PackageSizeIndex = index;
            }
        }
    }
}
