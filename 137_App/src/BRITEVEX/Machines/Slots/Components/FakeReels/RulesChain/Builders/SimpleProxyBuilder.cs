// The fake reels' constant parameter builder (BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Builders.SimpleProxyBuilder<T>),
// written from its callers: hands on the value it was made with (a machine's replacing icons).
using BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Dto;

namespace BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Builders
{
    public partial class SimpleProxyBuilder<T> : IRuleParamsBuilder
    {
        private readonly T _value;

        public SimpleProxyBuilder(T value)
        {
            _value = value;
        }

        public object Build(IRuleData source) => _value;
    }
}
