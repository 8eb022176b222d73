/*
 * Finds the reels of game field 0 whose icons all carry the regular wild id. It returns one
 * IconLocation(0, reel index) for each such reel in WildReelsLocations, and the view DTO is the
 * same object.
 */
using System.Linq;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.WildReel;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.WildReelFeature
{
    public class WildReelDataBuilder: FeatureDataBuilderBase
    {
        private readonly int _regularWildIconIndex;

        /// <summary>
        /// The default wild id is 2 unless a caller passes another.
        /// </summary>
        public WildReelDataBuilder(int regularWildIconIndex = 2)
        {
            _regularWildIconIndex = regularWildIconIndex;
        }

        public override IFeatureModelDto CustomCalculateModelDto(IResponseFeatureContext featureContext)
        {
            // Only game field 0 is searched. For example, with the default id 2, a reel holding 2,
            // 2, 2 is kept and a reel holding 2, 5, 2 is dropped.
            var wildIcons = featureContext.CurrentResponse.Icons.ByGameFields(0)
                .GroupBy(icon => icon.ReelIndex).Where(group => group.All(icon => icon.IconId == _regularWildIconIndex))
                .Select(group => new IconLocation(0, group.Key))
                .ToList();

            // Only WildReelsLocations is filled here, so the static reel list read by "Stick On
            // Set" is not set by this builder.
            return new WildReelFeatureDto
            {
                WildReelsLocations = wildIcons
            };
        }

        public override IFeatureViewDto CustomCalculateViewDto(IFeatureModelDto featureModelDto)
        {
            // `as` yields null instead of throwing when the model is not a view DTO.
            return featureModelDto as IFeatureViewDto;
        }
    }
}
