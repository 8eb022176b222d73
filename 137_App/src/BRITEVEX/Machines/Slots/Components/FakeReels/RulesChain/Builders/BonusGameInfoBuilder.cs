// The fake reels' bonus game info builder (BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Builders.BonusGameInfoBuilder),
// written from its caller (125's config builder): hands on the bonus game info the rule data holds.
using BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Dto;

namespace BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Builders
{
    public partial class BonusGameInfoBuilder : IRuleParamsBuilder
    {
        public object Build(IRuleData source) =>
            source != null && source.Contains(RulesValues.BonusGameInfo) ? source.GetDataValue(RulesValues.BonusGameInfo) : null;
    }
}
