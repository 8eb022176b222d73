// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.IconHandling.CashSlotIconReplacer is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.IconHandling
{
    public partial class CashSlotIconReplacer
    {
        public CashSlotIconReplacer() { }
        public CashSlotIconReplacer(int[] regularSpinTargetIconReplace, int[][] regularSpinSourceIconReplace) { }
        public CashSlotIconReplacer(int[] reSpinTargetIconReplace, int[][] reSpinSourceIconReplace, int arg2) { }
    }
}
