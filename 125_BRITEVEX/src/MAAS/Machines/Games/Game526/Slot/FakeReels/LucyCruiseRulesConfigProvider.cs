/*
 * Adds one rule to the default fake-reel rules, for regular reels in response mode. The rule is a
 * symbol replacement built from the map of 1 to [1], the bonus replacement icons given to the
 * constructor and the config source's random generator. It takes a CurrentResponse parameter, and
 * an extractor builder for the spin response is registered under that same name so the rule can
 * receive it.
 */
namespace BRITEVEX.MAAS.Machines.Games.Game526.Slot.FakeReels
{
    using System.Collections.Generic;
    using BRITEVEX.Machines.Slots.Components.FakeReels.Config.RulesConfig;
    using BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Builders;
    using BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Rules;
    using BRITEVEX.Machines.Networking.Model;

    public class LucyCruiseRulesConfigProvider : DefaultRulesConfigProvider
    {
        private readonly int[] _bonusReplacementIcons;
        
        public LucyCruiseRulesConfigProvider(int[] bonusReplacementIcons)
        {
            _bonusReplacementIcons = bonusReplacementIcons;
        }
        
        public override void Configure()
        {
            // The base rules are configured first, so this rule is added after them.
            base.Configure();
            ReplaceBonusOnFakeReelsConfiguration();
        }

        private void ReplaceBonusOnFakeReelsConfiguration()
        {
            var rules = new[] {"CurrentResponse"};
            var rule = new ReplaceSymbolOnReelIfViewReelsContainsSymbol(
                new Dictionary<int, IReadOnlyList<int>> {{1, new[] {1}}}, _bonusReplacementIcons, _configDataSource.Random);
            
            AddRule(RulesModeType.Response, ReelsModeType.Regular, rule, rules);

            AddBuilder("CurrentResponse", new SimpleParamExtractorBuilder<SpinResponseEx>("CurrentResponse"));
        }
    }
}
