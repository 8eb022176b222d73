// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.GetIconPositionsOnViewReelsCommand is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class GetIconPositionsOnViewReelsCommand
    {
        public GetIconPositionsOnViewReelsCommand() { }
        public virtual T GetCommandResult<T>() => default;
        public GetIconPositionsOnViewReelsCommand(int[] iconIds, global::System.Collections.Generic.List<global::System.Collections.Generic.List<int>> viewReels) { }
    }
}
