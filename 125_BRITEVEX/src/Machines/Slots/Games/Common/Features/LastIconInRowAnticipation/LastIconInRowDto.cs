/*
 * Carries the result of one anticipation calculation, used both as the model DTO and, unchanged,
 * as the view DTO.
 */
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.LastIconInRowAnticipation
{
    public class LastIconInRowDto : IFeatureModelDto, IFeatureViewDto
    {
        /// <summary>
        /// True shows and plays the highlight at that icon; false resets and disposes it.
        /// </summary>
        public readonly IDictionary<ReelLinePositionIconInfo, bool> AnticipateIconPositionInfos;
        /// <summary>
        /// Set when a row went from more than one non-sticky icon to exactly one in this spin.
        /// </summary>
        public readonly bool IsFirstAppearance;

        public LastIconInRowDto(IDictionary<ReelLinePositionIconInfo, bool> anticipateIconPositionInfos, bool isFirstAppearance = false)
        {
            AnticipateIconPositionInfos = anticipateIconPositionInfos;
            IsFirstAppearance = isFirstAppearance;
        }
    }
}
