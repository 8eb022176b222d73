/*
 * Extends the default fake-reel rules. It builds a rule that marks symbol 12 as Destroying, a
 * type-by-symbol chain handler and two probability-based replacement rules, then registers each
 * one for chosen pairs of rules mode and reels mode. Every rule is given the same two spin-data
 * builder names, and builders under those names are registered at the end.
 */
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.FakeReels.Config.RulesConfig;
using BRITEVEX.Machines.Slots.Components.FakeReels.Models;
using BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Builders;
using BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Rules;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.FakeReelRules;

namespace BRITEVEX.Machines.Games.Game491.Slot.FakeReels
{
    class BaccaratRulesConfigProvider : DefaultRulesConfigProvider
    {
        public override void Configure()
        {
            base.Configure();

            // These names must match the keys passed to AddBuilder below, or the rules would ask
            // for builders that are not registered.
            string[] spinDataBuilders = {"CurrentResponse", "TypeBySymbolReplace"};

            // Registered only for the Wheel rules mode, in both Normal and FreeSpin reels modes.
            ApplySymbolTypeRule applySymbolTypeRule = new ApplySymbolTypeRule(12,
            SymbolTypes.Destroying);

            // The one handler instance is registered for all six mode pairs.
            ReplaceTypeBySymbolChainHandler replaceTypeBySymbolChainHandler = new ReplaceTypeBySymbolChainHandler();

            // The two replacement rules use the configured random source and differ only in their
            // mapping. Both are registered only under the Regular rules mode, one for each reels
            // mode.
            ReplaceSymbolsWithProbability regularMysteryReplaceRule = new ReplaceSymbolsWithProbability(
                BaccaratConstants.RegularFakeReelsMapping, BaccaratConstants.AllReels, _configDataSource.Random);

            ReplaceSymbolsWithProbability freespinsMysteryReplaceRule = new ReplaceSymbolsWithProbability(
                BaccaratConstants.FreespinsFakeReelsMapping, BaccaratConstants.AllReels, _configDataSource.Random);

            AddRule(RulesModeType.Wheel, ReelsModeType.Normal, applySymbolTypeRule, spinDataBuilders);
            AddRule(RulesModeType.Wheel, ReelsModeType.FreeSpin, applySymbolTypeRule, spinDataBuilders);
            AddRule(RulesModeType.Wheel, ReelsModeType.Normal, replaceTypeBySymbolChainHandler, spinDataBuilders);
            AddRule(RulesModeType.Wheel, ReelsModeType.FreeSpin, replaceTypeBySymbolChainHandler, spinDataBuilders);
            AddRule(RulesModeType.Regular, ReelsModeType.Normal, replaceTypeBySymbolChainHandler, spinDataBuilders);
            AddRule(RulesModeType.Regular, ReelsModeType.FreeSpin, replaceTypeBySymbolChainHandler, spinDataBuilders);
            AddRule(RulesModeType.FreeSpin, ReelsModeType.Normal, replaceTypeBySymbolChainHandler, spinDataBuilders);
            AddRule(RulesModeType.FreeSpin, ReelsModeType.FreeSpin, replaceTypeBySymbolChainHandler, spinDataBuilders);
            AddRule(RulesModeType.Regular, ReelsModeType.Normal, regularMysteryReplaceRule, spinDataBuilders);
            AddRule(RulesModeType.Regular, ReelsModeType.FreeSpin, freespinsMysteryReplaceRule, spinDataBuilders);


            AddBuilder("CurrentResponse", new SimpleParamExtractorBuilder<SpinResponseEx>("CurrentResponse"));
            // This builder uses its own new System.Random rather than _configDataSource.Random, so
            // its draws do not come from that source.
            AddBuilder("TypeBySymbolReplace", new SimpleMysteryReplaceByTypeBuilder(new[] { 12 }, BaccaratConstants.MysteryIconReplacingSource, new System.Random()));
        }
    }
}
