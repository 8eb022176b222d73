// The fake reels' feature state builder (BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Builders.ReplaceIconByFeatureStateBuilder),
// written from its caller (125's config builder): hands on the current spin response, whose feature states its rules read.
using BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Dto;

namespace BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Builders
{
    public partial class ReplaceIconByFeatureStateBuilder : IRuleParamsBuilder
    {
        public object Build(IRuleData source) => source?.GetDataValue(RulesValues.CurrentResponseKey);
    }
}
