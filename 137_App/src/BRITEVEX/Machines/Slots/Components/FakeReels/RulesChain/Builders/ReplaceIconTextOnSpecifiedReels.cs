// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Builders.ReplaceIconTextOnSpecifiedReels is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Builders
{
    public partial class ReplaceIconTextOnSpecifiedReels
    {
        public ReplaceIconTextOnSpecifiedReels() { }
        public ReplaceIconTextOnSpecifiedReels(int[] defaultIncludedReels, global::System.Func<dynamic, dynamic, dynamic> arg1, string arg2, global::BRITEVEX.TextValueFormatter.Implementation.Container.DoubleRangeFormatContainer cashRangeFormatter, string dollarAmountTemplate) { }
    }
}
