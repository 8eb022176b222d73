// The program's fake-reel rules provider (BRITEVEX.Machines.Slots.Components.FakeReels.Config.RulesConfig.DefaultRulesConfigProvider),
// written from its callers (the machines' rules providers deriving from it and 125's config builder): keeps the rule
// handlers added for each rules mode and reels mode, each with the keys of the rule data it reads, and the parameter
// builder added under each key. Initialize hands it the config data (its rules read the random source from it) and runs
// Configure, where a machine's provider adds its rules; the default adds none.
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.Machines.Slots.Components.FakeReels.Config.ReelsConfig;
using BRITEVEX.Machines.Slots.Components.FakeReels.Models;
using BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain;
using BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Builders;

namespace BRITEVEX.Machines.Slots.Components.FakeReels.Config.RulesConfig
{
    public partial class DefaultRulesConfigProvider : IRulesConfigProvider
    {
        private readonly Dictionary<RulesModeType, Dictionary<ReelsModeType,
            Dictionary<IRulesChainHandler<IFakeReelSet>, IReadOnlyCollection<string>>>> _rules =
            new Dictionary<RulesModeType, Dictionary<ReelsModeType, Dictionary<IRulesChainHandler<IFakeReelSet>, IReadOnlyCollection<string>>>>();

        private readonly Dictionary<string, IRuleParamsBuilder> _builders = new Dictionary<string, IRuleParamsBuilder>();

        public DefaultRulesConfigProvider() { }

        protected ConfigDataSource _configDataSource { get; private set; }

        public void Initialize(ConfigDataSource configDataSource)
        {
            _configDataSource = configDataSource;
            Configure();
        }

        public virtual void Configure() { }

        /// <summary>The config info a machine's data names (125's fake-reels icon enumerator): the key of the current
        /// response's rule data, the regular scatter's icon index and the low icons.</summary>
        public virtual void SetConfigInfo(string currentKey, int regularScatterIndex, int[] lowIconList)
        {
            CurrentKey = currentKey;
            RegularScatterIndex = regularScatterIndex;
            LowIconList = lowIconList;
        }

        protected string CurrentKey { get; private set; }

        protected int RegularScatterIndex { get; private set; }

        protected int[] LowIconList { get; private set; }

        public virtual void AddRule(RulesModeType rulesType, ReelsModeType reelsType, IRulesChainHandler<IFakeReelSet> rule,
            IReadOnlyCollection<string> keys)
        {
            if (!_rules.TryGetValue(rulesType, out var byReelsType))
                _rules[rulesType] = byReelsType = new Dictionary<ReelsModeType, Dictionary<IRulesChainHandler<IFakeReelSet>, IReadOnlyCollection<string>>>();
            if (!byReelsType.TryGetValue(reelsType, out var rules))
                byReelsType[reelsType] = rules = new Dictionary<IRulesChainHandler<IFakeReelSet>, IReadOnlyCollection<string>>();
            rules[rule] = keys;
        }

        /// <summary>A rule that reads no rule data.</summary>
        public void AddRule(RulesModeType rulesType, ReelsModeType reelsType, IRulesChainHandler<IFakeReelSet> rule) =>
            AddRule(rulesType, reelsType, rule, new string[0]);

        public virtual void AddBuilder(string key, IRuleParamsBuilder builder) => _builders[key] = builder;

        public Dictionary<ReelsModeType, Dictionary<IRulesChainHandler<IFakeReelSet>, IReadOnlyCollection<string>>> GetRulesByRulesModeType(RulesModeType rulesType) =>
            _rules.TryGetValue(rulesType, out var byReelsType)
                ? byReelsType.ToDictionary(pair => pair.Key, pair => new Dictionary<IRulesChainHandler<IFakeReelSet>, IReadOnlyCollection<string>>(pair.Value))
                : new Dictionary<ReelsModeType, Dictionary<IRulesChainHandler<IFakeReelSet>, IReadOnlyCollection<string>>>();

        public Dictionary<IRulesChainHandler<IFakeReelSet>, IReadOnlyCollection<string>> GetRulesByRulesModeTypeForReelsModeType(RulesModeType rulesType, ReelsModeType reelsType) =>
            _rules.TryGetValue(rulesType, out var byReelsType) && byReelsType.TryGetValue(reelsType, out var rules)
                ? new Dictionary<IRulesChainHandler<IFakeReelSet>, IReadOnlyCollection<string>>(rules)
                : new Dictionary<IRulesChainHandler<IFakeReelSet>, IReadOnlyCollection<string>>();

        public Dictionary<string, IRuleParamsBuilder> GetRuleParamsBuilders(IReadOnlyCollection<string> keys) =>
            keys.Where(_builders.ContainsKey).Distinct().ToDictionary(key => key, key => _builders[key]);
    }
}
