// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.MultiReelTypes.ReelActions.ExpandingWildStoppedIconReplacer
// is used here but not held by this program. As machine 520's own stopped-icon replacer does: in the stopped view, the expanded
// wilds (the expanded wild icon's upgrades in the response) go back to the icons they expanded from, in free spins always and
// otherwise when a win line holds them.
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.Features.ExpandingWild;
using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.ResponseIconReplacement;

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.MultiReelTypes.ReelActions
{
    public class ExpandingWildStoppedIconReplacer : IIconReplacer
    {
        private readonly int _expandedWildIconId;
        private readonly bool _combinations;

        public ExpandingWildStoppedIconReplacer(int expandedWildIconId, bool combinations = true)
        {
            _expandedWildIconId = expandedWildIconId;
            _combinations = combinations;
        }

        public bool TryReplaceIcons(IconReplaceContext iconReplaceContext)
        {
            var wildInfos = ExpandingWildUtil.GetExpandedInfos(iconReplaceContext.SpinResponse, _expandedWildIconId);
            if (wildInfos == null || wildInfos.Count == 0)
                return false;

            if (iconReplaceContext.SpinResponse.TotalFreeSpins <= 0 &&
                !ExpandingWildUtil.WinLinesContainsExpandingWildIcons(iconReplaceContext.SpinResponse, wildInfos, _combinations))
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
