// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.MultiReelTypes.ReelActions.ExpandingWildIconReplacer
// is used here but not held by this program. As machine 520's own expanding-wild replacer does: outside free spins, expanded
// wilds (the expanded wild icon's upgrades in the response) that no win line holds go back to the icons they expanded from.
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.Features.ExpandingWild;
using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.ResponseIconReplacement;

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.MultiReelTypes.ReelActions
{
    public class ExpandingWildIconReplacer : IIconReplacer
    {
        private readonly int _expandedWildIconId;

        public ExpandingWildIconReplacer(int expandingWildIconId, int expandedWildIconId, int[] hiLowIconIds, bool isSoundsEnables = false)
        {
            _expandedWildIconId = expandedWildIconId;
        }

        public bool TryReplaceIcons(IconReplaceContext iconReplaceContext)
        {
            if (iconReplaceContext.SpinResponse.TotalFreeSpins > 0)
                return false;

            var wildInfos = ExpandingWildUtil.GetExpandedInfos(iconReplaceContext.SpinResponse, _expandedWildIconId);
            if (wildInfos == null || wildInfos.Count == 0 ||
                ExpandingWildUtil.WinLinesContainsExpandingWildIcons(iconReplaceContext.SpinResponse, wildInfos, true))
                return false;

            foreach (var wildInfo in wildInfos)
            {
                LinearMatrixUtils.GetPositionFromLinearIndex(wildInfo.position, iconReplaceContext.ViewReels.Count, out int reel, out int line);
                iconReplaceContext.ViewReels[reel][line] = wildInfo.fromIcon;
            }

            return true;
        }
    }
}
