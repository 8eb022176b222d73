/*
 * Writes the fromIcon of each ICON_REPLACEMENT change-icon entry into the view reels of the
 * current game field, and reports whether anything was written. Positions are deduplicated,
 * matched against the response's icons and filtered to this field. An empty trigger list, or no
 * matching icon on this field, returns false and leaves the reels unchanged.
 */
using System.Linq;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.ResponseIconReplacement;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
using Monosyne.Ext;

namespace BRITEVEX.Machines.MfeSlotGames.Game13522.Slot.IconReplacement
{
    public class SlotoHeroesSilverLionRandomWildStoppedIconReplacer : IIconReplacer
    {
        public bool TryReplaceIcons(IconReplaceContext iconReplaceContext)
        {
            var upgradeWinInfos = iconReplaceContext.SpinResponse
                .FeaturesTrigger
                .ByTriggerType("ICON_REPLACEMENT")
                .GetChangeIconValues()
                .ToArrayOrSelf();

            if (!upgradeWinInfos.Any())
            {
                return false;
            }

            var positions = upgradeWinInfos.Select(n => n.position).Distinct().ToArrayOrSelf();

            var positionIconInfos = iconReplaceContext.SpinResponse.Icons.ByPositions(positions)
                .Where(o => o.GameFieldIndex == iconReplaceContext.GameFieldId).ToArrayOrSelf();

            if (!positionIconInfos.Any())
            {
                return false;
            }

            foreach (var positionInfo in positionIconInfos)
            {
                // When several entries share a position, the first entry's fromIcon is used; the
                // positions came from these same entries.
                var fromIcon = upgradeWinInfos.FirstOrDefault(o => o.position == positionInfo.Position).fromIcon;
                iconReplaceContext.ViewReels[positionInfo.ReelIndex][positionInfo.LineIndex] = fromIcon;
            }

            return true;
        }
    }
}
