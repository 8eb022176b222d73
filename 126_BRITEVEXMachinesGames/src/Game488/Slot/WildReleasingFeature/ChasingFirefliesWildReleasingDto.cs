/*
 * Carries the icon replacements, grouped by reel position, from the data builder to the action
 * source.
 */
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.IconReplacement;

namespace BRITEVEX.Machines.Games.Game488.Slot.WildReleasingFeature
{
    public class ChasingFirefliesWildReleasingDto : IFeatureModelDto, IFeatureViewDto
    {
        /// <summary>
        /// Mutable lists: the action source empties them while building.
        /// </summary>
        public readonly List<List<ReplaceIconInfo>> Data;

        public ChasingFirefliesWildReleasingDto(List<List<ReplaceIconInfo>> data)
        {
            Data = data;
        }
    }
}
