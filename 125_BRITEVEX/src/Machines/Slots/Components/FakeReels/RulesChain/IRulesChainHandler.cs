/*
 * Rule step applied to a model together with shared IRuleData; it is contravariant in the model
 * type.
 */
using BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Dto;

namespace BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain
{
    public interface IRulesChainHandler<in T>
    {
        void Process(T model, IRuleData data);
    }
}
