// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.FakeReels.Config.RulesConfig.DefaultRulesConfigProvider is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.FakeReels.Config.RulesConfig
{
    public partial class DefaultRulesConfigProvider
    {
        public virtual void AddBuilder(string currentResponseKey, dynamic builder) { }
        public virtual void AddRule(dynamic @base, dynamic bonus, global::BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Rules.ReplaceSymbolsBySymbolsFromSource chain) { }
        public virtual void AddRule(global::BRITEVEX.Machines.Slots.Components.FakeReels.Config.RulesConfig.RulesModeType response, global::BRITEVEX.Machines.Slots.Components.FakeReels.Config.RulesConfig.ReelsModeType regular, dynamic rule, string[] tagsToExtract) { }
        public virtual void Configure() { }
        public DefaultRulesConfigProvider() { }
        public virtual void SetConfigInfo(string currentKey, int regularScatterIndex, int[] lowIconList) { }
        public virtual dynamic _configDataSource { get; set; }
    }
}
