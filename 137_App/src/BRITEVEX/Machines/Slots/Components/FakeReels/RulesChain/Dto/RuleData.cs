// The fake reels' rule data (BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Dto.RuleData), written for the fake
// reels provider: the values its rules read by key (the responses, the values the parameter builders build).
using System.Collections.Generic;

namespace BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Dto
{
    public class RuleData : IRuleData
    {
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        public object GetDataValue(string key) => _values.TryGetValue(key, out var value) ? value : null;

        public void SetDataValue(string key, object value) => _values[key] = value;

        public bool Contains(string key) => _values.ContainsKey(key);

        public void Clear() => _values.Clear();
    }
}
