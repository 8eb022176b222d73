/*
 * Two entry points run a FeatureAction only when reels-jackpot data reports a collected jackpot.
 * One looks up the "Reels Jackpot" feature on a FeaturesEventDto, and the other works from builder
 * info directly. Both pass the feature DTO to GetReelsJackpotAction, which casts it and checks
 * IsAnyJackpotCollected.
 */
using BRITEVEX.Machines.Slots.Games.Common.Features;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.ReelsJackpot;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Slots.Games.Common.ReelsJackpot
{
    public static class ReelsJackpotExtensions
    {
        public static void RunIfReelsJackpotCollected(this FeaturesEventDto featuresEventDto, FeatureAction featureAction)
        {
            featuresEventDto.RunIfFeatureAvailable("Reels Jackpot", (dto) => GetReelsJackpotAction(dto, featureAction));
        }

        public static void RunIfReelsJackpotCollected(this IFeatureBuilderGeneralInfo builderGeneralInfo, FeatureAction featureAction)
        {
            builderGeneralInfo.RunIfFeatureAvailable((dto) => GetReelsJackpotAction(dto, featureAction));
        }

        private static void GetReelsJackpotAction(IFeatureModelDto featureModelDto, FeatureAction featureAction)
        {
            // Direct cast: a feature DTO of another type throws InvalidCastException.
            var reelsJackpotDto = (ReelsJackpotModelDto)featureModelDto;
            if (reelsJackpotDto.IsAnyJackpotCollected())
            {
                featureAction(reelsJackpotDto);
            }
        }
    }
}
