/*
 * Builds the wild animation model from the current response. It walks the icons of every win line
 * and keeps the icons whose id is in the wild id set. Only the first icon seen at each position is
 * kept, so a wild that sits on several win lines is animated once. The view DTO is the same
 * object, cast.
 */
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.Machines.Networking.Infos;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.CompositeIconsFeatures.IconsAnimationFeature;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Games.Game488.Slot.WildAnimationFeature
{
    public class ChasingFirefliesWildAnimationDataBuilder : FeatureDataBuilderBase
    {
        public override IFeatureModelDto CustomCalculateModelDto(IResponseFeatureContext featureContext)
        {
            var iconsDictionary = new Dictionary<int, ReelLinePositionIconInfo>();
            foreach (var combinationInfo in featureContext.CurrentResponse.Combination.GetAll().GetWinLines())
            {
                foreach (var iconInfo in combinationInfo.Icons)
                {
                    // Example: a wild at position 7 on two win lines is added once, from the first
                    // line that lists it. Without the ContainsKey check, Dictionary.Add would
                    // throw on the repeated key.
                    if (!ChasingFirefliesConstants.WildIconsIds.Contains(iconInfo.IconId)
                        || iconsDictionary.ContainsKey(iconInfo.Position)) continue;
                    iconsDictionary.Add(iconInfo.Position, iconInfo);
                }
            }
            return new IconsAnimationModelDto(iconsDictionary.Values.ToList());
        }

        public override IFeatureViewDto CustomCalculateViewDto(IFeatureModelDto featureModelDto)
        {
            // The cast throws InvalidCastException if the model passed in does not also implement
            // IFeatureViewDto.
            return (IFeatureViewDto)featureModelDto;
        }
    }
}
