// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game408.Slot.Animations.HappyRedFreeSpinsPopupBuilder is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game408.Slot.Animations
{
    public partial class HappyRedFreeSpinsPopupBuilder : global::BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups.StartFreeSpinPopupBuilder
    {
        public HappyRedFreeSpinsPopupBuilder() { }
        public HappyRedFreeSpinsPopupBuilder(string arg0) : base(arg0) { }
    }
}
