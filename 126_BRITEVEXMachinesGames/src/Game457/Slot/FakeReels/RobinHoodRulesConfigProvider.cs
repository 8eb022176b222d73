/*
 * Configures the fake-reel rule chain for the game. Random mode, in both fractional-wild reel
 * modes, gets a composite that puts an ApplySymbolTypeRule for symbol 13 in front of the
 * stack-replacement and middle-reel rules; Original and NeverLose modes get only the latter two.
 * Every rule is registered with the "CurrentResponse" value, which the extractor builder added at
 * the end supplies from the spin response.
 */
using System.Collections.Generic;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.FakeReels.Components;
using BRITEVEX.Machines.Slots.Components.FakeReels.Config.RulesConfig;
using BRITEVEX.Machines.Slots.Components.FakeReels.Models;
using BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Builders;
using BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Rules;
using BRITEVEX.Machines.Slots.Games.Common.FakeReelRules;
using BRITEVEX.Machines.Slots.Games.Common.FortuneReelSlotComponents;
using BRITEVEX.Machines.Slots.Games.Common.FortuneReelSlotComponents.FakeReels;

namespace BRITEVEX.Machines.Games.Game457.Slot.FakeReels
{
    public class RobinHoodRulesConfigProvider : DefaultRulesConfigProvider
    {
        private readonly int[] _replacingTallIconsSource;
        private readonly bool _useConstReplacingIcons;

        private readonly string[] _rulesValues = { "CurrentResponse" };
        private readonly Dictionary<int, int> _tallIconsMapping;
        private readonly Dictionary<int, int> _smallIconsMapping;

        /// <summary>
        /// Only tallIconsMapping is required: smallIconsMapping falls back to
        /// FortuneReelConstants.SmallIconsMapping, and a null replacing source is resolved later in
        /// GetReplacedStackedRule.
        /// </summary>
        public RobinHoodRulesConfigProvider(Dictionary<int, int> tallIconsMapping,
            Dictionary<int, int> smallIconsMapping = null,
            int[] replacingTallIconsSource = null, bool useConstReplacingIcons = false)
        {
            _tallIconsMapping = tallIconsMapping;
            _replacingTallIconsSource = replacingTallIconsSource;
            _useConstReplacingIcons = useConstReplacingIcons;
            _smallIconsMapping = smallIconsMapping ?? FortuneReelConstants.SmallIconsMapping;
        }

        public override void Configure()
        {
            base.Configure();

            var rule8KindCorrection = new ApplySymbolTypeRule(13,SymbolTypes.Normal);

            var replaceStackedRule = GetReplacedStackedRule();

            var replaceMiddleReelRule =
                new FortuneReelReplaceMiddleReelRule(_tallIconsMapping, _smallIconsMapping);

            // The stack and middle-reel rule instances are shared by both composites, so state
            // they keep, such as the stack rule's replacing source, carries across rule modes.
            var compositeRuleFreeSpins = new CompositeRule(rule8KindCorrection, replaceStackedRule, replaceMiddleReelRule);
            var compositeRuleBase = new CompositeRule(replaceStackedRule, replaceMiddleReelRule);

            AddRule(
                RulesModeType.Random,
                ReelsModeType.FractionalWildEnabled,
                compositeRuleFreeSpins,
                _rulesValues);

            AddRule(
                RulesModeType.Random,
                ReelsModeType.FractionalWildDisabled,
                compositeRuleFreeSpins,
                _rulesValues);

            AddRule(
                RulesModeType.Original,
                ReelsModeType.FractionalWildEnabled,
                compositeRuleBase,
                _rulesValues);

            AddRule(
                RulesModeType.Original,
                ReelsModeType.FractionalWildDisabled,
                compositeRuleBase,
                _rulesValues);

            AddRule(
                RulesModeType.NeverLose,
                ReelsModeType.FractionalWildEnabled,
                compositeRuleBase,
                _rulesValues);

            AddRule(
                RulesModeType.NeverLose,
                ReelsModeType.FractionalWildDisabled,
                compositeRuleBase,
                _rulesValues);

            // Registers how the "CurrentResponse" value listed in _rulesValues is produced;
            // RobinHoodReplaceStackRule reads it back with GetDataValue.
            AddBuilder("CurrentResponse",
                new SimpleParamExtractorBuilder<SpinResponseEx>("CurrentResponse"));
        }

        /// <summary>
        /// Virtual so a derived provider can supply another stack rule; the default uses
        /// FortuneReelConstants.ReplacingTallIconsSource when no source was given and takes its
        /// randomness from the config data source.
        /// </summary>
        protected virtual AbstractRuleReplaceUseRandom GetReplacedStackedRule()
        {
            return new RobinHoodReplaceStackRule(
                _replacingTallIconsSource ?? FortuneReelConstants.ReplacingTallIconsSource,
                _configDataSource.Random, _useConstReplacingIcons);
        }
    }
}
