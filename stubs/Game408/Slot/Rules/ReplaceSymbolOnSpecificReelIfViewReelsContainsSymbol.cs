// Stand-in written from the program's callers: Game408.Slot.Rules.ReplaceSymbolOnSpecificReelIfViewReelsContainsSymbol is used here but not held by this program.

namespace Game408.Slot.Rules
{
    public partial class ReplaceSymbolOnSpecificReelIfViewReelsContainsSymbol
    {
        public ReplaceSymbolOnSpecificReelIfViewReelsContainsSymbol() { }
        public ReplaceSymbolOnSpecificReelIfViewReelsContainsSymbol(global::System.Collections.Generic.Dictionary<int, global::System.Collections.Generic.IReadOnlyList<int>> arg0, dynamic iconReplaceSource, dynamic jackpotReelIndexes, dynamic random) { }
    }
}
