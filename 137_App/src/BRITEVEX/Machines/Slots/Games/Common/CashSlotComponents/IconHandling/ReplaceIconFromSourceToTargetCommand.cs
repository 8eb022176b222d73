// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.IconHandling.ReplaceIconFromSourceToTargetCommand is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.IconHandling
{
    public partial class ReplaceIconFromSourceToTargetCommand
    {
        public ReplaceIconFromSourceToTargetCommand() { }
        public virtual void Execute() { }
        public ReplaceIconFromSourceToTargetCommand(global::System.Collections.Generic.List<global::System.Collections.Generic.List<int>> copyViewReels, int[] reSpinTargetIconReplace, int[][] reSpinSourceIconReplace) { }
    }
}
