// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game051.Slot.FakeReels.SorcererElementsConstants is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game051.Slot.FakeReels
{
    public partial class SorcererElementsConstants
    {
        public static global::BRITEVEX.Machines.Slots.Components.MultiEngine.WinLinesMapping[] WinLinesMapping { get; set; }
    }
}
