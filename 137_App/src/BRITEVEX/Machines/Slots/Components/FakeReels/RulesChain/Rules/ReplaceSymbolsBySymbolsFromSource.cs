// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Rules.ReplaceSymbolsBySymbolsFromSource is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Rules
{
    public partial class ReplaceSymbolsBySymbolsFromSource
    {
        public ReplaceSymbolsBySymbolsFromSource() { }
        public ReplaceSymbolsBySymbolsFromSource(dynamic symbolsIndexes, dynamic symbolsForReplacing, dynamic random) { }
    }
}
