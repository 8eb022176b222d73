// The fake reels' respin start/end rule (BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Builders.ReplaceSymbolOnReelsForStartAndEndRespins),
// written from its caller (machine 444's rules for the reels spinning at the start and end of respins): on each reel the
// map names, the symbols of the icons it lists turn into icons drawn from the high/low icons.
using System;
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.Machines.Slots.Components.FakeReels.Models;
using BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Dto;

namespace BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Builders
{
    public partial class ReplaceSymbolOnReelsForStartAndEndRespins : AbstractRuleReplaceUseRandom
    {
        private readonly Dictionary<int, IReadOnlyList<int>> _iconsByReel;
        private readonly IReadOnlyList<int> _hiLowIconIndexes;

        public ReplaceSymbolOnReelsForStartAndEndRespins(Dictionary<int, IReadOnlyList<int>> iconsByReel, IReadOnlyList<int> hiLowIconIndexes, Random random)
            : base(random)
        {
            _iconsByReel = iconsByReel;
            _hiLowIconIndexes = hiLowIconIndexes;
        }

        public override void Process(IFakeReelSet model, IRuleData data)
        {
            if (model == null || _hiLowIconIndexes == null || _hiLowIconIndexes.Count == 0)
                return;
            foreach (var pair in _iconsByReel.Where(pair => pair.Key >= 0 && pair.Key < model.Count))
            foreach (var symbol in model[pair.Key])
            {
                if (symbol != null && pair.Value.Contains(symbol.Id))
                    symbol.Id = Draw(_hiLowIconIndexes);
            }
        }
    }
}
