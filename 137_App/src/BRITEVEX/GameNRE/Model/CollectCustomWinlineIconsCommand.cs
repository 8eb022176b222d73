// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.CollectCustomWinlineIconsCommand is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class CollectCustomWinlineIconsCommand
    {
        public CollectCustomWinlineIconsCommand() { }
        public CollectCustomWinlineIconsCommand(dynamic iconPositionIndexes, global::System.Collections.Generic.List<global::System.Collections.Generic.List<int>> viewReels) { }
        public virtual T GetCommandResult<T>() => default;
    }
}
