// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.FakeReels.Components.FortuneReelReplaceMiddleReelRule is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.FakeReels.Components
{
    public partial class FortuneReelReplaceMiddleReelRule
    {
        public FortuneReelReplaceMiddleReelRule() { }
        public FortuneReelReplaceMiddleReelRule(global::System.Collections.Generic.Dictionary<int, int> arg0, global::System.Collections.Generic.Dictionary<int, int> arg1) { }
    }
}
