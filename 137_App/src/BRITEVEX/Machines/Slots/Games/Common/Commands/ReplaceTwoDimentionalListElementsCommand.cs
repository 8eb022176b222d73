// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Commands.ReplaceTwoDimentionalListElementsCommand is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Commands
{
    public partial class ReplaceTwoDimentionalListElementsCommand
    {
        public ReplaceTwoDimentionalListElementsCommand() { }
        public virtual void Execute() { }
        public ReplaceTwoDimentionalListElementsCommand(global::System.Collections.Generic.List<global::System.Collections.Generic.List<int>> copyViewReels, int[] fastCashIconIndexes, int[] hiLowIconIds, global::System.Random random) { }
    }
}
