// The fake reels' plain mystery builder (BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Builders.SimpleMysteryReplaceByTypeBuilder),
// written from its callers (125's config builder, machine 491): each spin, the mystery symbols turn into one icon drawn
// from the replacing source (the mystery icons are those its machine's rules mark Mystery).
using System;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Slots.Components.FakeReels.Models;
using BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Dto;

namespace BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Builders
{
    public partial class SimpleMysteryReplaceByTypeBuilder : IRuleParamsBuilder
    {
        private readonly int[] _replacingSource;
        private readonly Random _random;

        public SimpleMysteryReplaceByTypeBuilder(int[] mysteryIconIds, int[] replacingSource, Random random)
        {
            _replacingSource = replacingSource;
            _random = random;
        }

        public object Build(IRuleData source)
        {
            if (_replacingSource == null || _replacingSource.Length == 0)
                return null;
            var dto = new TypeBySymbolDto();
            dto.OldToNewIdsMap[SymbolTypes.Mystery] = _replacingSource[_random.Next(_replacingSource.Length)];
            return dto;
        }
    }
}
