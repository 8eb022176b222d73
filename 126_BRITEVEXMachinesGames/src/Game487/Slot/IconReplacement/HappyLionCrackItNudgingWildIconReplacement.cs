/*
 * Reverts nudging-wild replacements in the view reels: for each ICON_REPLACEMENT entry that
 * changes a cell to icon 3, the entry's fromIcon is written back to that cell. It returns true
 * whenever ICON_REPLACEMENT data exists, even if no entry targets icon 3.
 */
using System.Linq;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.ResponseIconReplacement;

namespace BRITEVEX.Machines.Games.Game487.Slot.IconReplacement
{
    public class HappyLionCrackItNudgingWildIconReplacement : IIconReplacer
    {
        public bool TryReplaceIcons(IconReplaceContext iconReplaceContext)
        {
            if (iconReplaceContext.SpinResponse.FeaturesTrigger.Length > 0)
            {
                var features = iconReplaceContext.SpinResponse.FeaturesTrigger.ByTriggerType("ICON_REPLACEMENT")
                    .GetChangeIconValues().ToList();

                if (features.Any())
                {
                    // Entries whose fromIcon equals toIcon are skipped, so a 3-to-3 entry writes
                    // nothing.
                    var nudgingInfo = features.Where(i => i.fromIcon != i.toIcon && i.toIcon == 3);

                    foreach (var nudging in nudgingInfo)
                    {
                        var icon = iconReplaceContext.SpinResponse.Icons.ByPositions(new[] { nudging.position }).First();
                        iconReplaceContext.ViewReels[icon.ReelIndex][icon.LineIndex] = nudging.fromIcon;
                    }
                    return true;
                }
            }
            return false;
        }
    }
}
