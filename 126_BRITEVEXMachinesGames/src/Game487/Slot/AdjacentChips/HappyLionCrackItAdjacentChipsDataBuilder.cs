/*
 * Turns a spin response into an AdjacentChipsDto that gives, for each restored icon position, the
 * cell a chip animates from and the cell it animates to. Swap-icon trigger values are first
 * narrowed to swaps with a fast-cash icon on either side. A restored position that received a
 * fast-cash icon by swap gets a move from that swap's source cell. Any other restored position
 * gets a move that stays in its own cell. The model DTO is passed to the view unchanged, so the
 * cast in CustomCalculateViewDto needs AdjacentChipsDto to also be an IFeatureViewDto.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Games.Game487.Slot.AdjacentChips.Dto;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Games.Game487.Slot.AdjacentChips
{
    public class HappyLionCrackItAdjacentChipsDataBuilder : FeatureDataBuilderBase
    {
        public override IFeatureModelDto CustomCalculateModelDto(IResponseFeatureContext featureContext)
        {
            var iconsMove = new List<AdjacentChipsMoveIconInfo>();
            // This keeps swaps where either the source or the destination icon is fast-cash. The
            // loop below also needs the destination icon itself to be fast-cash.
            var swapIconValues = featureContext.CurrentResponse.FeaturesTrigger.ByTriggerType("SWAP_ICONS")
                .GetSwapIconValues()
                .Where(i => HappyLionCrackItConstants.FastCashIconIndexes.Contains((int)i.fromIcon) ||
                            HappyLionCrackItConstants.FastCashIconIndexes.Contains((int)i.toIcon))
                .ToList();
            foreach (var r in featureContext.CurrentResponse.RestoredIconsIndexes)
            {   
                var restoredIndex = Convert.ToInt32(r);
                // When several swaps target the same restored position, only the first one in
                // trigger order is used.
                if (swapIconValues.Where(iri => iri.toPosition == restoredIndex && HappyLionCrackItConstants.FastCashIconIndexes.Contains((int)iri.toIcon)).Any())
                {
                    var swapIconInfo = swapIconValues.First(iri => iri.toPosition == restoredIndex && HappyLionCrackItConstants.FastCashIconIndexes.Contains((int)iri.toIcon));
                    var fromIconLocation = GetConvertedIconLocation(featureContext.CurrentResponse.Icons,
                        swapIconInfo.fromPosition);
                    var toIconLocation = GetConvertedIconLocation(featureContext.CurrentResponse.Icons,
                        swapIconInfo.toPosition);
                    iconsMove.Add(new AdjacentChipsMoveIconInfo(fromIconLocation, toIconLocation, swapIconInfo.toIcon));
                }
                else
                {
                    // With no matching swap, the from and to locations are the same cell, so the
                    // chip appears without travelling. First() throws if no icon has this
                    // position, while GetConvertedIconLocation returns null in that case.
                    var iconLocation = GetConvertedIconLocation(featureContext.CurrentResponse.Icons, restoredIndex);

                    var acIcon = featureContext.CurrentResponse.Icons.Where(i => i.Position == restoredIndex).First().IconId;
                    iconsMove.Add(new AdjacentChipsMoveIconInfo(iconLocation, iconLocation, acIcon));
                }
            }
            return new AdjacentChipsDto(iconsMove);
        }

        public override IFeatureViewDto CustomCalculateViewDto(IFeatureModelDto featureModelDto)
        {
            return (IFeatureViewDto)featureModelDto;
        }

        /// <summary>
        /// Returns the reel icon entry whose linear position matches and uses it directly as the
        /// IIconLocation. It returns null when no entry matches.
        /// </summary>
        private static IIconLocation GetConvertedIconLocation(
        IReadOnlyList<ReelLinePositionIconInfo> icons, int linearPosition)
        {
            return icons.Where(x => x.Position == linearPosition)
                .FirstOrDefault();
        }
    }
}
