// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.Builders.StickyIcons.StickyIconsCombinationInfo is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Builders.StickyIcons
{
    public partial class StickyIconsCombinationInfo
    {
        public virtual bool IsInWinline { get; set; }
        public virtual dynamic ReelLinePositionIconInfo { get; set; }
    }
}
