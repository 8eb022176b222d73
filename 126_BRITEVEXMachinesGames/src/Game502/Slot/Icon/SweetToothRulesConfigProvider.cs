/*
 * Extends the default fake-reel rules with one symbol-replacement rule, built from the target and
 * source symbol lists and the config's random source. It also registers a builder that extracts
 * the "CurrentResponse" parameter as a SpinResponseEx.
 */
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Components.FakeReels.Config.RulesConfig;
using BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Builders;
using BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Rules;

namespace BRITEVEX.Machines.Games.Game502.Slot.Icon
{
    public class SweetToothRulesConfigProvider : DefaultRulesConfigProvider
    {
        private readonly IReadOnlyList<int> _target;
        private readonly IReadOnlyList<int> _source;

        public SweetToothRulesConfigProvider(IReadOnlyList<int> target, IReadOnlyList<int> source)
        {
            _target = target;
            _source = source;
        }

        public override void Configure()
        {
            base.Configure();

            var symbolsConfig = new ReplaceSymbolsBySymbolsFromSource(_target, _source, _configDataSource.Random);

            // The same rule instance is registered in application mode for both the main and the
            // additional reels, so both replace symbols the same way.
            AddRule(RulesModeType.Application, ReelsModeType.Main, symbolsConfig);
            AddRule(RulesModeType.Application, ReelsModeType.Additional, symbolsConfig);
            AddBuilder("CurrentResponse", new SimpleParamExtractorBuilder<Networking.Model.SpinResponseEx>("CurrentResponse"));
        }
    }
}
