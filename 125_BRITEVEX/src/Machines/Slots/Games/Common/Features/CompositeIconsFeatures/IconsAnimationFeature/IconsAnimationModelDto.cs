/*
 * Carries the icons to animate and serves as both model and view DTO; the list is the builder's
 * own reference, so later changes to it show here.
 */
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;


namespace BRITEVEX.Machines.Slots.Games.Common.Features.CompositeIconsFeatures.IconsAnimationFeature
{
    public class IconsAnimationModelDto : IFeatureModelDto, IFeatureViewDto
    {
        public readonly List<ReelLinePositionIconInfo> AnimationIconsInfo;

        public IconsAnimationModelDto(List<ReelLinePositionIconInfo> animationIconsInfo)
        {
            AnimationIconsInfo = animationIconsInfo;
        }
    }
}
