// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game465.Slot.DashboardProgress.PinataStartFreeSpinPopupBuilder is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game465.Slot.DashboardProgress
{
    public partial class PinataStartFreeSpinPopupBuilder : global::BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups.StartFreeSpinPopupBuilder
    {
        public PinataStartFreeSpinPopupBuilder() { }
        public PinataStartFreeSpinPopupBuilder(string arg0, global::BRITEVEX.TextValueFormatter.Implementation.Container.DefaultRangeFormatContainer arg1) : base(arg0) { }
    }
}
