// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Rules.CompositeRule is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Rules
{
    public partial class CompositeRule
    {
        public CompositeRule() { }
        public CompositeRule(dynamic applySymbolTypeRule, dynamic replaceStackRule) { }
        public CompositeRule(dynamic rule8KindCorrection, dynamic replaceStackedRule, dynamic replaceMiddleReelRule) { }
        public CompositeRule(dynamic rp1, dynamic rp2, dynamic rp3, dynamic rp4, dynamic rp5) { }
    }
}
