// The fake reels' source replace rule (BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Rules.ReplaceSymbolsBySymbolsFromSource),
// written from its callers (machines 478, 498, 502, 510; the parameters by 478's names): each symbol of the target icons turns
// into an icon drawn from the source.
using System;
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.Machines.Slots.Components.FakeReels.Models;
using BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Dto;

namespace BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Rules
{
    public partial class ReplaceSymbolsBySymbolsFromSource : AbstractRulesChainHandler<IFakeReelSet>
    {
        private readonly IReadOnlyList<int> _targets;
        private readonly IReadOnlyList<int> _source;
        private readonly Random _random;

        public ReplaceSymbolsBySymbolsFromSource(IReadOnlyList<int> symbolsIndexes, IReadOnlyList<int> symbolsForReplacing, Random random)
        {
            _targets = symbolsIndexes;
            _source = symbolsForReplacing;
            _random = random ?? new Random();
        }

        public override void Process(IFakeReelSet model, IRuleData data)
        {
            if (model == null || _source == null || _source.Count == 0)
                return;
            foreach (var reel in model)
            foreach (var symbol in reel)
            {
                if (symbol != null && _targets.Contains(symbol.Id))
                    symbol.Id = _source[_random.Next(_source.Count)];
            }
        }
    }
}
