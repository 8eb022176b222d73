// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game434.Slot.BottomPanel.HeroOfOlympusEndFreeSpinPopupBuilder is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game434.Slot.BottomPanel
{
    public partial class HeroOfOlympusEndFreeSpinPopupBuilder
    {
        public HeroOfOlympusEndFreeSpinPopupBuilder() { }
        public HeroOfOlympusEndFreeSpinPopupBuilder(global::BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups.EndFreeSpinPopupBuilder arg0, dynamic arg1) { }
    }
}
