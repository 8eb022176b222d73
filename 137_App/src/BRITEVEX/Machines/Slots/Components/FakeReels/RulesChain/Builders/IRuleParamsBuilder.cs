// The fake reels' rule parameter builder (BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Builders.IRuleParamsBuilder),
// written from its callers (the rules providers register one under each data key; the rules read what it builds).
using BRITEVEX.Machines.Slots.Components.FakeReels.Models.Builders;
using BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Dto;

namespace BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Builders
{
    /// <summary>Builds the value a rule reads under the builder's key from the rule data of a spin.</summary>
    public partial interface IRuleParamsBuilder : IBuilder<object, IRuleData>
    {
    }
}
