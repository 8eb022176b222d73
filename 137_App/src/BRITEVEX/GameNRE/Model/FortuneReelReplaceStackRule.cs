// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.FortuneReelReplaceStackRule is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class FortuneReelReplaceStackRule
    {
        public FortuneReelReplaceStackRule() { }
        public FortuneReelReplaceStackRule(int[] replacingSource, global::System.Random random) { }
        protected virtual int GetTallWildIconIndex() => default;
        public virtual void Process(global::BRITEVEX.Machines.Slots.Components.FakeReels.Models.IFakeReelSet model, global::BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Dto.IRuleData data) { }
        protected virtual void UpdateReplacingSource(int[] replacingSource) { }
    }
}
