// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Rules.ReplaceSymbolOnReelIfViewReelsContainsSymbol is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Rules
{
    public partial class ReplaceSymbolOnReelIfViewReelsContainsSymbol : global::BRITEVEX.Machines.Slots.Components.FakeReels.Models.AbstractRulesChainHandler<global::BRITEVEX.Machines.Slots.Components.FakeReels.Models.IFakeReelSet>
    {
        /// <summary>
        /// The empty body sets no state of its own; only the base handler's parameterless setup
        /// runs.
        /// </summary>
        public ReplaceSymbolOnReelIfViewReelsContainsSymbol() { }
        /// <summary>
        /// None of idsMap, iconReplaceSource or random is stored, so these arguments leave no trace
        /// on the object.
        /// </summary>
        public ReplaceSymbolOnReelIfViewReelsContainsSymbol(global::System.Collections.Generic.Dictionary<int, global::System.Collections.Generic.IReadOnlyList<int>> idsMap, global::System.Collections.Generic.IReadOnlyList<int> iconReplaceSource, dynamic random) { }
        /// <summary>
        /// This overload also discards all four arguments; its dynamic parameters accept an
        /// argument of any type at compile time.
        /// </summary>
        public ReplaceSymbolOnReelIfViewReelsContainsSymbol(string id, dynamic replaceSymbolMap, dynamic arg2, global::System.Random arg3) { }
    }
}
