// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.MultiReelTypes.ReelActions.StartIconReelActionBuilder is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.MultiReelTypes.ReelActions
{
    public partial class StartIconReelActionBuilder
    {
        public StartIconReelActionBuilder() { }
        public StartIconReelActionBuilder(global::BRITEVEX.Machines.Slots.Games.Common.IconReels.IIconReelControl arg0, int x, int y, dynamic arg3, dynamic y2) { }
    }
}
