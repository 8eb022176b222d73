/*
 * Builds the wild feature's data from a spin response. It takes the replacement entries from the
 * provider and marks each one InCombination when its location appears among the icons of any
 * winning line. The same dto object serves as both the model and the view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.Machines.Networking.Infos;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.IconReplacement.ReplaceIconInfoProviders;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Games.Game456.Slot.Wild
{
    public class AmazeMeWildFeatureDataBuilder : FeatureDataBuilderBase
    {
        private readonly IReplaceIconInfoProvider _iconInfoProvider;

        public AmazeMeWildFeatureDataBuilder(IReplaceIconInfoProvider iconInfoProvider)
        {
            _iconInfoProvider = iconInfoProvider;
            
            // A null provider throws ArgumentNullException, so construction fails even though the
            // field was assigned first.
            if (iconInfoProvider == null)
                throw new ArgumentNullException(nameof(iconInfoProvider));
        }
        
        public override IFeatureModelDto CustomCalculateModelDto(IResponseFeatureContext featureContext)
        {
            var winLines = featureContext.CurrentResponse.Combination.GetAll().GetWinLines();
            
            return new AmazeMeWildFeatureDto(_iconInfoProvider
                .CollectIconReplacementInfos(featureContext.CurrentResponse)
                .Select(icon => new AmazeMeReplaceIconInfo(icon, HasWinLine(icon, winLines))).ToArray());
        }

        public override IFeatureViewDto CustomCalculateViewDto(IFeatureModelDto featureModelDto)
        {
            return (IFeatureViewDto)featureModelDto;
        }

        private static bool HasWinLine(IIconLocation icon, IEnumerable<CombinationInfo> winLines)
        {
            // Locations match through IconLocationEqualityComparer, so equality follows that
            // comparer rather than object reference.
            return winLines.Any(c => c.Icons.Contains(icon, new IconLocationEqualityComparer()));
        }
    }
}
