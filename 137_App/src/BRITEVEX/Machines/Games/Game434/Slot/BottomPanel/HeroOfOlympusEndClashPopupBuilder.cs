// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game434.Slot.BottomPanel.HeroOfOlympusEndClashPopupBuilder is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game434.Slot.BottomPanel
{
    public partial class HeroOfOlympusEndClashPopupBuilder
    {
        public HeroOfOlympusEndClashPopupBuilder() { }
        public HeroOfOlympusEndClashPopupBuilder(global::BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups.EndFreeSpinPopupBuilder arg0) { }
    }
}
