/*
 * One tab of the grid layout: its type name and its tiles.
 */
using SF.Common.Dto;

namespace BRITEVEX.SlotoStore.DynamicAssets.Dto
{
    public class SlotoStoreTabConfigurationDto : IDto
    {
        public string tabType;
        public SlotoStoreTileConfigurationDto[] tiles;
    }
}
