/*
 * Rewrites view reels from the spin response's SWAP_ICONS trigger data, using the ICON_REPLACEMENT
 * entries that turn a cell into icon 3 as a list of nudging positions. Swaps are applied in
 * ascending fromPosition order. The method returns true only when at least one swap exists, so
 * with no triggers or no swaps the reels stay untouched.
 */
using System.Linq;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.ResponseIconReplacement;

namespace BRITEVEX.Machines.Games.Game487.Slot.IconReplacement
{
    public class HappyLionCrackItJackpotIconReplacement : IIconReplacer
    {
        public bool TryReplaceIcons(IconReplaceContext iconReplaceContext)
        {
            if (iconReplaceContext.SpinResponse.FeaturesTrigger.Length > 0)
            {
                // Positions whose replacement target is icon 3; swaps to icon 3 skip these cells.
                var nudgingPositions = 
                    iconReplaceContext.SpinResponse
                        .FeaturesTrigger.ByTriggerType("ICON_REPLACEMENT")
                            .GetChangeIconValues().Where(ir => ir.toIcon == 3).Select(ir => ir.position)
                        .ToList();

                var swapsAndNudgesInfo = iconReplaceContext.SpinResponse
                    .FeaturesTrigger.ByTriggerType("SWAP_ICONS").GetSwapIconValues().ToList();

                if (swapsAndNudgesInfo.Any())
                {
                    // toPosition needs for descending order exactly on same position for jackpot wild
                    var changeOrderedValues = swapsAndNudgesInfo.OrderBy(rji => rji.fromPosition)
                        .ThenByDescending(rji => rji.toPosition);

                    foreach (var changeOrdered in changeOrderedValues)
                    {
                        // Looks up the response icon at the swap's source position to get its reel
                        // and line; First throws if no icon sits there.
                        var icon = iconReplaceContext.SpinResponse.Icons.ByPositions(new[] { changeOrdered.fromPosition }).First();

                        // A swap to icon 3 at a cell outside the nudging list is written without
                        // checking the cell's current value. Any other swap is written only if the
                        // cell still shows fromIcon; for example, after a swap of 7 to 2 at a
                        // cell, a later swap from 7 at that cell finds 2 and is skipped.
                        if (changeOrdered.toIcon == 3 && !nudgingPositions.Contains(icon.Position))
                        {
                            if (nudgingPositions.Count == 0 || icon.Position == changeOrdered.fromPosition) 
                                iconReplaceContext.ViewReels[icon.ReelIndex][icon.LineIndex] = changeOrdered.toIcon;
                        }
                        else if (iconReplaceContext.ViewReels[icon.ReelIndex][icon.LineIndex] == changeOrdered.fromIcon)
                        {
                            iconReplaceContext.ViewReels[icon.ReelIndex][icon.LineIndex] = changeOrdered.toIcon;
                        }
                    }
                    // True is returned once swaps exist, even if no cell changed.
                    return true;
                }
            }
            return false;
        }
    }
}
