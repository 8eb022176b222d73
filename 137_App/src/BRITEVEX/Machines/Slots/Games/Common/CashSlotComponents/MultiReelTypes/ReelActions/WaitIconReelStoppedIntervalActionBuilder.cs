// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.MultiReelTypes.ReelActions.WaitIconReelStoppedIntervalActionBuilder is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.MultiReelTypes.ReelActions
{
    public partial class WaitIconReelStoppedIntervalActionBuilder
    {
        public WaitIconReelStoppedIntervalActionBuilder() { }
        public WaitIconReelStoppedIntervalActionBuilder(global::BRITEVEX.Machines.Slots.Games.Common.IconReels.IIconReelFeedback arg0, int x, int y) { }
    }
}
