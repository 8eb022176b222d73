/*
 * Extends the default fake-reel rule setup with mystery-symbol replacement. Configure applies the
 * base rules, then builds four ApplySymbolTypeRule instances from the regular and watermark rule
 * sets and groups them with a ReplaceTypeBySymbolChainHandler. It registers that composite for
 * regular spins and the handler alone for reel-based and free-spin reel-based modes. Every
 * registration depends on "TypeBySymbolReplace", which the GetMeAStoryRuleBuilder added last
 * supplies from the same feature-state key and replace maps.
 */
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Components.FakeReels.Config.RulesConfig;
using BRITEVEX.Machines.Slots.Components.FakeReels.Models;
using BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain;
using BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Rules;
using BRITEVEX.Machines.Slots.Games.Common.FakeReelRules;

namespace BRITEVEX.Machines.Games.Game503.Slot.Icons
{
    public class GetMeAStoryRulesConfigProvider : DefaultRulesConfigProvider
    {
        private readonly string _configurationReplaceIconFeatureType;

        /// <summary>
        /// For each mystery type, only the first two entries are read, so each array needs at least
        /// two elements and both types must be present.
        /// </summary>
        private readonly Dictionary<SymbolTypes, int[]> _replaceRuleSet;
        private readonly Dictionary<SymbolTypes, Dictionary<int, int>> _replaceMapSet;

        public GetMeAStoryRulesConfigProvider(string configurationReplaceIconFeatureType,
            Dictionary<SymbolTypes, int[]> replaceRuleSet,
            Dictionary<SymbolTypes, Dictionary<int, int>> replaceMapSet)
        {
            _configurationReplaceIconFeatureType = configurationReplaceIconFeatureType;
            _replaceRuleSet = replaceRuleSet;
            _replaceMapSet = replaceMapSet;
        }

        public override void Configure()
        {
            base.Configure();

            // Every AddRule below names this dependency, and it matches the key of the builder
            // registered at the end of the method.
            var replaceDependencies = new [] { "TypeBySymbolReplace" };

            var rps1Group = _replaceRuleSet[SymbolTypes.MysteryRegular];
            var rps2Group = _replaceRuleSet[SymbolTypes.MysteryWatermark];

            var rp1 = new ApplySymbolTypeRule(rps1Group[0], SymbolTypes.MysteryRegular);
            var rp2 = new ApplySymbolTypeRule(rps1Group[1], SymbolTypes.MysteryRegular);
            var rp3 = new ApplySymbolTypeRule(rps2Group[0], SymbolTypes.MysteryWatermark);
            var rp4 = new ApplySymbolTypeRule(rps2Group[1], SymbolTypes.MysteryWatermark);
            var rp5 = new ReplaceTypeBySymbolChainHandler();

            // The same composite and handler instances are shared across both reel modes, with the
            // replacement handler passed after the four symbol-type rules.
            var rpReelBased = new CompositeRule(rp1, rp2, rp3, rp4, rp5);

            AddRule(RulesModeType.Regular, ReelsModeType.Default, rpReelBased, replaceDependencies);
            AddRule(RulesModeType.Regular, ReelsModeType.Symmetrical, rpReelBased, replaceDependencies);

            // Reel-based and free-spin reel-based modes get only the replacement handler and do
            // not assign mystery types from the rule sets.
            AddRule(RulesModeType.ReelBased, ReelsModeType.Default, rp5, replaceDependencies);
            AddRule(RulesModeType.ReelBased, ReelsModeType.Symmetrical, rp5, replaceDependencies);

            AddRule(RulesModeType.FreeSpinReelBased, ReelsModeType.Default, rp5, replaceDependencies);
            AddRule(RulesModeType.FreeSpinReelBased, ReelsModeType.Symmetrical, rp5, replaceDependencies);

            AddBuilder("TypeBySymbolReplace", new GetMeAStoryRuleBuilder(_configurationReplaceIconFeatureType, _replaceMapSet));
        }
    }
}
