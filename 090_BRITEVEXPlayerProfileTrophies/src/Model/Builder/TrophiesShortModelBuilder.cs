/*
 * Collects medal counts for the short profile summary. From the data sources it keeps those whose
 * data is a PlayerProfileShortDto and flattens all their medals into one list of type-and-count
 * items, keeping duplicates. Each kept DTO needs a non-null medals array, because Select on null
 * throws.
 */
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.PlayerProfile.Trophies.Model.Dto;
using BRITEVEX.PlayerProfile.UiCommon.Model;
using BRITEVEX.PlayerProfile.UiCommon.Model.Dto;
using BRITEVEX.Trophies.Api.Model;

namespace BRITEVEX.PlayerProfile.Trophies.Model.Builder
{
    public class TrophiesShortModelBuilder : ITrophiesShortModelBuilder
    {
        public PlayerProfileFeatureShortModelBase Build(List<PlayerProfileDetailsDataSourceDto> dto)
        {
            return new TrophiesShortDataModel(
                dto.Where(p => p.data is PlayerProfileShortDto)
                    .Select(p => (PlayerProfileShortDto) p.data)
                    .SelectMany(p => p.medals.Select(BuildTrophiesItemModel))
                    .ToList());
        }
        
        private static TrophiesItemModel BuildTrophiesItemModel(PlayerProfileTrophiesItemDto dto) => 
            new TrophiesItemModel
            {
                Count = dto.amount,
                Type = TrophiesTypeEnum.Convert(dto.type)
            };
    }
}
