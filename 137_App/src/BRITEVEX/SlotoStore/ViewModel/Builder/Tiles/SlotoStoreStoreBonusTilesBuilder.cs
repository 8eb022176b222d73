// The store bonus tile's builder (125/SlotoStore names the "storeBonus" tile type and its presenter, but no builder):
// one tile of the configured size carrying the store bonus model the grid is built with; the tile's store bonus
// presenter shows and collects it.
using System.Collections.Generic;
using System.IO;
using BRITEVEX.SlotoStore.DynamicAssets.Dto;
using BRITEVEX.SlotoStore.ViewModel.Builder.Interfaces;
using BRITEVEX.SlotoStore.ViewModel.Builder.Tiles.Interfaces;
using BRITEVEX.SlotoStore.ViewModel.Tiles;
using BRITEVEX.SlotoStore.ViewModel.Tiles.Info;

namespace BRITEVEX.SlotoStore.ViewModel.Builder.Tiles
{
    public class SlotoStoreStoreBonusTilesBuilder : ISlotoStoreTileModelBuilder
    {
        private readonly ISlotoStoreConfigurationConverter _configurationConverter;

        public SlotoStoreTileType SupportedType => SlotoStoreTileType.StoreBonus;

        public SlotoStoreStoreBonusTilesBuilder(ISlotoStoreConfigurationConverter configurationConverter)
        {
            _configurationConverter = configurationConverter;
        }

        public List<SlotoStoreTileViewModel> Build(SlotoStoreTileConfigurationDto tile, SlotoStoreGridModelBuilderParam builderParam)
        {
            var result = new List<SlotoStoreTileViewModel>(0);
            if (!_configurationConverter.TryGetTileSize(tile.size, out SlotoStoreTileSize tileSize))
            {
                return result;
            }

            var content = new SlotoStoreTileContent(Stream.Null, Stream.Null, string.Empty, SlotoStoreAdvertisementTileInfo.Empty,
                SlotoStoreTileInfoBase.Empty, SupportedType, builderParam.StoreBonusModel);
            result.Add(new SlotoStoreTileViewModel(tile.sticky, new List<SlotoStoreTileContent> { content }, tileSize));
            return result;
        }
    }
}
