/*
 * Tile builder contract declaring one SupportedType; Build turns one tile configuration into a
 * list of tile view models.
 */
using System.Collections.Generic;
using BRITEVEX.SlotoStore.DynamicAssets.Dto;
using BRITEVEX.SlotoStore.ViewModel.Tiles;

namespace BRITEVEX.SlotoStore.ViewModel.Builder.Tiles.Interfaces
{
    public interface ISlotoStoreTileModelBuilder
    {
        SlotoStoreTileType SupportedType
        {
            get;
        }

        List<SlotoStoreTileViewModel> Build(SlotoStoreTileConfigurationDto tile, SlotoStoreGridModelBuilderParam builderParam);
    }
}
