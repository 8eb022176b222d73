/*
 * Turns the response's icon replacements into the feature DTO. Replacements are grouped by reel
 * position, each group is kept in ascending FromIcon order, and the model DTO is passed straight
 * through as the view DTO.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.IconReplacement.ReplaceIconInfoProviders;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.IconReplacement;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Games.Game488.Slot.WildReleasingFeature
{
    public class ChasingFirefliesWildReleasingDataBuilder : FeatureDataBuilderBase
    {
        private readonly IReplaceIconInfoProvider _iconInfoProvider;

        public ChasingFirefliesWildReleasingDataBuilder(IReplaceIconInfoProvider iconInfoProvider)
        {
            _iconInfoProvider = iconInfoProvider;
        }

        public override IFeatureModelDto CustomCalculateModelDto(IResponseFeatureContext featureContext)
        {
            IReadOnlyList<ReplaceIconInfo> iconInfos = _iconInfoProvider.CollectIconReplacementInfos(featureContext.CurrentResponse);

            var result = new Dictionary<string, List<ReplaceIconInfo>>();

            foreach (ReplaceIconInfo iconInfo in iconInfos)
            {
                string key = iconInfo.LineIndex + iconInfo.ReelIndex.ToString();

                if (!result.ContainsKey(key))
                {
                    result.Add(key, new List<ReplaceIconInfo>());
                }

                result[key].Add(iconInfo);
                // Re-sorting after each add keeps the group ascending by FromIcon, which the
                // action source relies on when it takes the first entry.
                result[key].Sort((x, y) => x.FromIcon > y.FromIcon ? 1 : -1);
            }

            return new ChasingFirefliesWildReleasingDto(result.Values.ToList());
        }

        public override IFeatureViewDto CustomCalculateViewDto(IFeatureModelDto featureModelDto)
        {
            // The DTO implements both interfaces, so the cast cannot fail for models built here.
            return (IFeatureViewDto)featureModelDto;
        }
    }
}
