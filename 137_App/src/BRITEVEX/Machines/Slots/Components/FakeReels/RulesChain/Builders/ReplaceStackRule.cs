// The fake reels' stack rule (BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Builders.ReplaceStackRule), written
// from its callers (machine 381's rules, which mark its stacked icon and hand the replacing icons under
// "ReplaceIconsSource"; the fortune-reel stack rules): each reel's stacked symbols turn into one icon drawn from the
// replacing icons.
using System;
using System.Linq;
using BRITEVEX.Machines.Slots.Components.FakeReels.Models;
using BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Dto;

namespace BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Builders
{
    public partial class ReplaceStackRule : AbstractRuleReplaceUseRandom
    {
        public ReplaceStackRule(Random random) : base(random) { }

        /// <summary>The replacing icons when the rule data hands none.</summary>
        protected int[] ReplacingSource { get; set; }

        protected virtual void UpdateReplacingSource(int[] replacingSource) => ReplacingSource = replacingSource;

        /// <summary>A stacked icon kept as it is (none by default).</summary>
        protected virtual int GetTallWildIconIndex() => -1;

        public override void Process(IFakeReelSet model, IRuleData data)
        {
            var source = (data != null && data.Contains(RulesValues.ReplaceIconsSourceKey)
                ? data.GetDataValue(RulesValues.ReplaceIconsSourceKey) as int[] : null) ?? ReplacingSource;
            if (model == null || source == null || source.Length == 0)
                return;
            var keptIcon = GetTallWildIconIndex();
            foreach (var reel in model)
            {
                var stacked = reel.Where(symbol => symbol != null && (symbol.Type & SymbolTypes.Stacked) != 0 && symbol.Id != keptIcon).ToList();
                if (stacked.Count == 0)
                    continue;
                var id = Draw(source);
                foreach (var symbol in stacked)
                {
                    symbol.Id = id;
                    symbol.Type &= ~SymbolTypes.Stacked;
                }
            }
        }
    }
}
