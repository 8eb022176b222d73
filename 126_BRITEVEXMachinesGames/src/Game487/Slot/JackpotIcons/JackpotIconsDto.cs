/*
 * Carries jackpot icons from the data builder to the action source, serving as both model and view
 * DTO. IconInfos is stored as given, so a deferred query is evaluated again on each enumeration.
 */
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;

namespace BRITEVEX.Machines.Games.Game487.Slot.JackpotIcons
{
    public class JackpotIconsDto : IFeatureModelDto,
        IFeatureViewDto
    {
        public IEnumerable<ReelLinePositionIconInfo> IconInfos { get; }

        public JackpotIconsDto(IEnumerable<ReelLinePositionIconInfo> iconInfos)
        {
            IconInfos = iconInfos;
        }
    }
}
