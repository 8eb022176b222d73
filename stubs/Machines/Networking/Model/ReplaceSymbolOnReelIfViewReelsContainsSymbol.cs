// Stand-in written from the program's callers: Machines.Networking.Model.ReplaceSymbolOnReelIfViewReelsContainsSymbol is used here but not held by this program.

namespace Machines.Networking.Model
{
    public partial class ReplaceSymbolOnReelIfViewReelsContainsSymbol
    {
        public ReplaceSymbolOnReelIfViewReelsContainsSymbol() { }
        public ReplaceSymbolOnReelIfViewReelsContainsSymbol(global::System.Collections.Generic.Dictionary<int, global::System.Collections.Generic.IReadOnlyList<int>> arg0, int[] arg1, dynamic random) { }
    }
}
