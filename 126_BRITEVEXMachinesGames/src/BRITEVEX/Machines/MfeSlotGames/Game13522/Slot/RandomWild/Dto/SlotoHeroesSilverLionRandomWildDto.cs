/*
 * Random wild data for one game field, used as both model and view DTO. It holds every placement,
 * plus their asset keys listed once each in first-seen order.
 */
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;

namespace BRITEVEX.Machines.MfeSlotGames.Game13522.Slot.RandomWild.Dto
{
    public class SlotoHeroesSilverLionRandomWildDto : IFeatureModelDto, IFeatureViewDto
    {
        public readonly List<SlotoHeroesSilverLionInfoDto> IconInfoDtos;
        public readonly List<string> UniqueAssetKeys;

        public SlotoHeroesSilverLionRandomWildDto(List<SlotoHeroesSilverLionInfoDto> iconInfoDtos, List<string> uniqueAssetKeys)
        {
            IconInfoDtos = iconInfoDtos;
            UniqueAssetKeys = uniqueAssetKeys;
        }
    }
}
