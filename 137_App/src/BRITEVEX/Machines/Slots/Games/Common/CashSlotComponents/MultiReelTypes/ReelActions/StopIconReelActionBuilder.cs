// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.MultiReelTypes.ReelActions.StopIconReelActionBuilder is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.MultiReelTypes.ReelActions
{
    public partial class StopIconReelActionBuilder
    {
        public StopIconReelActionBuilder() { }
        public StopIconReelActionBuilder(global::BRITEVEX.Machines.Slots.Games.Common.IconReels.IIconReelControl arg0, int x, int y, dynamic arg3) { }
    }
}
