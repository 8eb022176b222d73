/*
 * Writes scatter icon replacements into the view reels at stop. It takes the ICON_REPLACEMENT
 * triggers whose source icon is one of the configured scatter ids and finds the response icon at
 * each trigger position. If that icon is on game field 0, it sets ViewReels at that reel and line
 * to the target icon. The method returns true whenever any matching trigger exists, even if none
 * of them lies on field 0.
 */
using System.Linq;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.ResponseIconReplacement;

namespace BRITEVEX.Machines.Games.Game510.Slot.IconReplacement
{
    class WickedHeistStopIconReplacer : IIconReplacer
    {
        private readonly int[] _configurationScatterIconsIds;

        public WickedHeistStopIconReplacer(int[] configurationScatterIconsIds)
        {
            _configurationScatterIconsIds = configurationScatterIconsIds;
        }

        public bool TryReplaceIcons(IconReplaceContext iconReplaceContext)
        {
            if (iconReplaceContext.SpinResponse.FeaturesTrigger.Length == 0) return false;
            
            var replaceTriggers = iconReplaceContext.SpinResponse.FeaturesTrigger
				.ByTriggerType("ICON_REPLACEMENT")
				.GetChangeIconValues()
				.Where(i => _configurationScatterIconsIds.Contains(i.fromIcon))
				.ToList();
		
            if (!replaceTriggers.Any()) return false;

            foreach (var iconReplacement in replaceTriggers)
            {
                var iconInfo = iconReplaceContext.SpinResponse.Icons
                    .ByPositions(iconReplacement.position)
                    .First();

                // Icons on other game fields are left unchanged in the view reels.
                if (iconInfo.GameFieldIndex == 0)
                {
                    iconReplaceContext.ViewReels[iconInfo.ReelIndex][iconInfo.LineIndex] = iconReplacement.toIcon;
                }
            }
            
            return true;
        }
    }
}
