/*
 * Configures the fake-reels rules. After the base defaults, one ReplaceSymbolsBySymbolsFromSource
 * rule is built from the target and source lists and the config data source's Random. It is
 * registered for Classic rules in both Sticky and Aft reel modes. A builder is also added that
 * extracts the "CurrentResponse" parameter as a SpinResponseEx.
 */
using System.Collections.Generic;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.FakeReels.Config.RulesConfig;
using BRITEVEX.Machines.Slots.Components.FakeReels.Models;
using BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Builders;
using BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Rules;

namespace BRITEVEX.Machines.Games.Game510.Slot.Icon
{
    public class WickedHeistRulesConfigProvider: DefaultRulesConfigProvider
    {
        private readonly IReadOnlyList<int> _target;
        private readonly IReadOnlyList<int> _source;

        public WickedHeistRulesConfigProvider(IReadOnlyList<int> target, IReadOnlyList<int> source)
        {
            _target = target;
            _source = source;
        }

        public override void Configure()
        {
            base.Configure();

            // The same rule instance, with one Random, is shared by both reel modes.
            var replaceSymbolsBySymbolsFromSource = new ReplaceSymbolsBySymbolsFromSource(_target, _source, _configDataSource.Random);

            AddRule(RulesModeType.Classic, ReelsModeType.Sticky, replaceSymbolsBySymbolsFromSource);
            AddRule(RulesModeType.Classic, ReelsModeType.Aft, replaceSymbolsBySymbolsFromSource);

            AddBuilder("CurrentResponse", new SimpleParamExtractorBuilder<SpinResponseEx>("CurrentResponse"));
        }
    }
}
