// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Builders.FakeReelModeTypeSelector is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Builders
{
    public partial class FakeReelModeTypeSelector
    {
        public FakeReelModeTypeSelector() { }
        public static dynamic ByFreeSpinModeId { get; set; }
        public static dynamic EmptyModifier { get; set; }
        public FakeReelModeTypeSelector(dynamic byFreeSpinModeId, dynamic emptyModifier) { }
    }
}
