/*
 * Holds the replacement DTOs built for one response and serves as both model and view DTO, so the
 * builder can return it through a cast.
 */
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
using BRITEVEX.Machines.Slots.Games.Common.IconReplacement.Dtos;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.CompositeIconsFeatures.IconsDrawIdChangeFeature
{
    internal class IconsDrawIdChangeFeatureModelDto : IFeatureModelDto, IFeatureViewDto
    {
        public readonly List<IconReplacementDto> ReplaceIconsDtos;

        public IconsDrawIdChangeFeatureModelDto(List<IconReplacementDto> replaceIconsDtos)
        {
            ReplaceIconsDtos = replaceIconsDtos;
        }
    }
}
