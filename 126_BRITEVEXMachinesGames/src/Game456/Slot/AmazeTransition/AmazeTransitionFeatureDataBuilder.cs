/*
 * Builds the transition data from a spin response. For each reel in the reel mapping, it keeps the
 * first response icon on that reel whose id is listed for it, so each reel adds at most one icon.
 * When the next spin will be the first free spin, that icon's id is first swapped through the low
 * icon mapping. The collected icons, total free spins and mode id go into an AmazeTransitionDto,
 * which also serves as the view DTO.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Games.Game456.Slot.AmazeTransition
{
    public class AmazeTransitionFeatureDataBuilder : FeatureDataBuilderBase
    {
        private readonly Dictionary<int, List<int>> _lowIconsByAmazeIconsMapping;
        private readonly Dictionary<int,List<int>> _amazeIconsByReelMapping;

        public AmazeTransitionFeatureDataBuilder(Dictionary<int, List<int>> lowIconsByAmazeIconsMapping, Dictionary<int, List<int>> amazeIconsByReelMapping)
        {
            _lowIconsByAmazeIconsMapping = lowIconsByAmazeIconsMapping;
            _amazeIconsByReelMapping = amazeIconsByReelMapping;
        }

        public override IFeatureViewDto CustomCalculateViewDto(IFeatureModelDto featureModelDto)
        {
            // The view DTO is the model DTO itself; any other model type throws
            // InvalidCastException.
            return (AmazeTransitionDto) featureModelDto;
        }

        public override IFeatureModelDto CustomCalculateModelDto(IResponseFeatureContext featureContext)
        {
            var response = featureContext.CurrentResponse;

            var iconsInfos = new List<ReelLinePositionIconInfo>();
            // The list follows the mapping's enumeration order, so End Set's Last() gets the icon
            // of the last enumerated reel that had a match.
            foreach (var reelMapping in _amazeIconsByReelMapping)
            {
                var icons = response.Icons.Where(i => i.ReelIndex == reelMapping.Key);
                foreach (var icon in icons)
                {
                    if (reelMapping.Value.Contains(icon.IconId))
                    {
                        var iconInfo = response.Spin.NextSpinWillBeFirstFreeSpin?CorrectIconInfo(icon):icon;
                        iconsInfos.Add(iconInfo);
                        break;
                    }
                }
            }

            return new AmazeTransitionDto(iconsInfos, response.TotalFreeSpins, response.FreeSpinModeId);
        }

        /// <summary>
        /// Returns a copy whose IconId is the key whose list contains it; for example, mapping {10:
        /// [3, 4]} turns icon 4 into 10. When several keys match, the last one enumerated wins, and
        /// with none the id is kept.
        /// </summary>
        private ReelLinePositionIconInfo CorrectIconInfo(ReelLinePositionIconInfo iconInfo)
        {
            int lowIconId = iconInfo.IconId;
            foreach (var amazeIcons in _lowIconsByAmazeIconsMapping)
            {
                if (amazeIcons.Value.Contains(iconInfo.IconId))
                {
                    lowIconId = amazeIcons.Key;
                }
            }

            return new ReelLinePositionIconInfo(iconInfo.ReelIndex, iconInfo.LineIndex, iconInfo.Position, lowIconId,
                iconInfo.GameFieldIndex);
        }
    }
}
