// The fake reels' plain parameter builder (BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Builders.SimpleParamExtractorBuilder<T>),
// written from its callers: hands on the value of type T the rule data holds under its key (the spin response, the bet).
using BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Dto;

namespace BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Builders
{
    public partial class SimpleParamExtractorBuilder<T> : IRuleParamsBuilder
    {
        private readonly string _key;

        public SimpleParamExtractorBuilder(string key)
        {
            _key = key;
        }

        public object Build(IRuleData source) =>
            source != null && source.Contains(_key) && source.GetDataValue(_key) is T value ? (object)value : null;
    }
}
