// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game434.Slot.BottomPanel.HeroOfOlympusStartFreeSpinsPopupBuilder is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game434.Slot.BottomPanel
{
    public partial class HeroOfOlympusStartFreeSpinsPopupBuilder
    {
        public HeroOfOlympusStartFreeSpinsPopupBuilder() { }
        public HeroOfOlympusStartFreeSpinsPopupBuilder(global::BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups.StartFreeSpinPopupBuilder arg0) { }
    }
}
