/*
 * Adds counter values to the fly icon data. The base builder's result is cast to FlyIconModelDto
 * to get its fly icon infos. The new model also carries progress state 0 of the current response
 * and of the previous one. The view DTO is the same object.
 */
using BRITEVEX.Machines.Networking.Infos;
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.FlyIcons;
using BRITEVEX.Machines.Slots.Games.Common.Features.CompositeIconsFeatures.IconsAnimationFeature;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.FlyIcons;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.MultiEngine;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Games.Game488.Slot.WildCollectingFeature
{
    public class ChasingFirefliesWildCollectingDataBuilder : FlyIconDataBuilder
    {
        public ChasingFirefliesWildCollectingDataBuilder(
            int[] iconIds,
            IReelLineIconInfoProvider reelLineIconInfoProvider)
            : base(iconIds, reelLineIconInfoProvider)
        {
        }

        public override IFeatureModelDto CustomCalculateModelDto(IResponseFeatureContext featureContext)
        {
            // Throws InvalidCastException if the base builder returns anything other than a
            // FlyIconModelDto.
            var modelDto = (FlyIconModelDto)base.CustomCalculateModelDto(featureContext);
            // With no previous response the previous value is 0, so the counter animation starts
            // from 0.
            var prevProgressiveValue = featureContext.PreviousResponse != null 
                ? featureContext.PreviousResponse.Progressive.GetProgressState(0) 
                : 0;
            // Arguments are in the order current value, previous value, icons, which matches the
            // model's constructor.
            return new ChasingFirefliesWildCollectingModelDto(featureContext.CurrentResponse.Progressive.GetProgressState(0), prevProgressiveValue, modelDto.FlyIconInfos);
        }

        public override IFeatureViewDto CustomCalculateViewDto(IFeatureModelDto featureModelDto)
        {
            // The model implements IFeatureViewDto itself, so the cast never fails for models that
            // this builder produced.
            return (ChasingFirefliesWildCollectingModelDto)featureModelDto;
        }
    }
}
