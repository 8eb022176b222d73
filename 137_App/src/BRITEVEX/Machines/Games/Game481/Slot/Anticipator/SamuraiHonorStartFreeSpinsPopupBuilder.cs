// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game481.Slot.Anticipator.SamuraiHonorStartFreeSpinsPopupBuilder is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game481.Slot.Anticipator
{
    public partial class SamuraiHonorStartFreeSpinsPopupBuilder : global::BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups.StartFreeSpinPopupBuilder
    {
        public SamuraiHonorStartFreeSpinsPopupBuilder() { }
        public SamuraiHonorStartFreeSpinsPopupBuilder(string arg0) : base(arg0) { }
    }
}
