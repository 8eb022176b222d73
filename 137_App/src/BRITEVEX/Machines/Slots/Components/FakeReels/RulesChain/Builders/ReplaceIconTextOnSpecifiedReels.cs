// The fake reels' icon text rule (BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Builders.ReplaceIconTextOnSpecifiedReels),
// written from its caller (machine 381's rules): the cash texts of the icons on the reels it is given. The reel set holds
// ids only, so the rule changes no symbol; its reels, reel filter, data key, formatter and template are stored only.
using System;
using BRITEVEX.TextValueFormatter.Implementation.Container;
using BRITEVEX.Machines.Slots.Components.FakeReels.Models;

namespace BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Builders
{
    public partial class ReplaceIconTextOnSpecifiedReels : AbstractRulesChainHandler<IFakeReelSet>
    {
        public ReplaceIconTextOnSpecifiedReels(int[] defaultIncludedReels, Func<object, int, bool> reelFilter, string reelIndexesKey,
            DoubleRangeFormatContainer cashRangeFormatter, string dollarAmountTemplate)
        {
            DefaultIncludedReels = defaultIncludedReels;
            ReelFilter = reelFilter;
            ReelIndexesKey = reelIndexesKey;
            CashRangeFormatter = cashRangeFormatter;
            DollarAmountTemplate = dollarAmountTemplate;
        }

        public int[] DefaultIncludedReels { get; }

        public Func<object, int, bool> ReelFilter { get; }

        public string ReelIndexesKey { get; }

        public DoubleRangeFormatContainer CashRangeFormatter { get; }

        public string DollarAmountTemplate { get; }
    }
}
