// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Builders.ReplaceSymbolOnReelsForStartAndEndRespins is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Builders
{
    public partial class ReplaceSymbolOnReelsForStartAndEndRespins
    {
        public ReplaceSymbolOnReelsForStartAndEndRespins() { }
        public ReplaceSymbolOnReelsForStartAndEndRespins(global::System.Collections.Generic.Dictionary<int, global::System.Collections.Generic.IReadOnlyList<int>> dictionary, dynamic hiLowIconIndexes, dynamic random) { }
    }
}
