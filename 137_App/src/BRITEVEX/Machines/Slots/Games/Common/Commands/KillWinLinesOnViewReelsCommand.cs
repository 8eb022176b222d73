// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Commands.KillWinLinesOnViewReelsCommand is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Commands
{
    public partial class KillWinLinesOnViewReelsCommand
    {
        public KillWinLinesOnViewReelsCommand() { }
        public virtual void Execute() { }
        public KillWinLinesOnViewReelsCommand(global::System.Collections.Generic.List<global::System.Collections.Generic.List<int>> copyViewReels, int[] hiLowIconIds, dynamic random) { }
        public KillWinLinesOnViewReelsCommand(global::System.Collections.Generic.List<global::System.Collections.Generic.List<int>> icons, int[] iconIds, global::System.Random rand, int arg3) { }
    }
}
