/*
 * Carries the replacement entries and their win-line flags from AmazeMeWildFeatureDataBuilder to
 * AmazeMeWildFeatureActionSource, and serves as both the model and the view dto.
 */
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;

namespace BRITEVEX.Machines.Games.Game456.Slot.Wild
{
    internal class AmazeMeWildFeatureDto : IFeatureModelDto, IFeatureViewDto
    {
        public readonly IReadOnlyList<AmazeMeReplaceIconInfo> IconReplacementInfo;
        
        public AmazeMeWildFeatureDto(IReadOnlyList<AmazeMeReplaceIconInfo> iconReplacementInfo)
        {
            IconReplacementInfo = iconReplacementInfo;
        }
    }
}
