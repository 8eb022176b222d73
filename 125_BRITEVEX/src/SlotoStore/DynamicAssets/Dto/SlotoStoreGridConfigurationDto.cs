/*
 * Top-level grid layout read from the store template asset: an array of tabs.
 */
using SF.Common.Dto;

namespace BRITEVEX.SlotoStore.DynamicAssets.Dto
{
    public class SlotoStoreGridConfigurationDto : IDto
    { 
        public SlotoStoreTabConfigurationDto[] tabs;
    }
}
