/*
 * Builds the fake-reel rule chain for this game. Configure first tags the
 * free-spin-after-wheel-bonus mystery icon as the Mystery type on free-spin reels, then runs the
 * base configuration, then adds the mystery replacement rules and the watermark rules. Mystery
 * icons are replaced by probability: the regular mystery icon on every reel mode, and the two
 * free-spin mystery icons on free-spin reels, each under three rules modes. For watermarks, a
 * composite rule tags four watermark icons and then replaces them by type, while the free-spin
 * rules modes get only the replace handler. Builders are registered under "CurrentResponse" and
 * "TypeBySymbolReplace", the names the rules list as inputs.
 */
using System.Collections.Generic;
using BRITEVEX.Machines.Games.Game457.Slot.FakeReels;
using BRITEVEX.Machines.Games.Game503.Slot.Icons;
using BRITEVEX.Machines.Games.Game516.Slot.Watermarks;
using BRITEVEX.Machines.Slots.Components.FakeReels.Config.RulesConfig;
using BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Builders;
using BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Rules;
using BRITEVEX.Machines.Slots.Components.FakeReels.Models;
using BRITEVEX.Machines.Slots.Games.Common.FakeReelRules;
using BRITEVEX.Machines.Networking.Model;

namespace BRITEVEX.Machines.Games.Game516.Slot.FakeReels
{
    public class Episodes2RulesConfigProvider : RobinHoodRulesConfigProvider
    {
        private readonly ISlotComponents516Configuration _configuration;
        private readonly Episodes2WatermarksBuilder _watermarksBuilder;
        private readonly string _configurationReplaceIconFeatureType;

        public Episodes2RulesConfigProvider(Dictionary<int, int> tallIconsMapping,
            ISlotComponents516Configuration configuration,
            Episodes2WatermarksBuilder watermarksBuilder,
            Dictionary<int, int> smallIconsMapping = null)
            : base(tallIconsMapping, smallIconsMapping)
        {
            _configuration = configuration;
            _watermarksBuilder = watermarksBuilder;
        }

        public override void Configure()
        {
            var featureInputTypes = new[] { "CurrentResponse" };
            RulesModeType rulesModeType = RulesModeType.NotForFreeSpinOnly;

            // Added before base.Configure, so this tag rule is registered ahead of the base rules.
            var replaceMysteryInFreeSpinWithoutForBonusRule =
                new ApplySymbolTypeRule(_configuration.MysteryFsAfterWheelBonusIconId, SymbolTypes.Mystery);
            AddRule(rulesModeType, ReelsModeType.FreeSpinModeOnly, replaceMysteryInFreeSpinWithoutForBonusRule, featureInputTypes);


            base.Configure();
            CreateRulesForMysteryReplacement();

            CreateRulesForWatermarks();
        }

        private void CreateRulesForMysteryReplacement()
        {

            // The builder key matches the "CurrentResponse" input type that the mystery rules
            // below list.
            AddBuilder("CurrentResponse", new SimpleParamExtractorBuilder<SpinResponseEx>("CurrentResponse"));

            // Uses the Random from the base config data source, so replacement draws share that
            // source.
            var configuratorForSimpleMode = new ProbabilitiesConfigurator(_configDataSource.Random);
            configuratorForSimpleMode.Add(_configuration.MysteryRegularIconId, _configuration.MysterySymbolsReplaceBaseProbabilities);

            var replaceMysteryWithSymbolByProbabilities =
                new ProbabilitiesReplaceMysteryRule(configuratorForSimpleMode);

            var featureInputTypes = new[] { "CurrentResponse" };

            // The same rule instance is registered under all three rules modes for every reel
            // mode.
            AddRule(RulesModeType.NotForFreeSpinOnly, ReelsModeType.EachReelsMode, replaceMysteryWithSymbolByProbabilities,
                featureInputTypes);

            AddRule(RulesModeType.SuperFreeSpinsModeOnly, ReelsModeType.EachReelsMode, replaceMysteryWithSymbolByProbabilities,
                featureInputTypes);

            AddRule(RulesModeType.FreeSpinsModeOnly, ReelsModeType.EachReelsMode, replaceMysteryWithSymbolByProbabilities,
                featureInputTypes);

            // One configurator holds both free-spin mystery icons, each with its own probability
            // set.
            var configuratorForFsMode = new ProbabilitiesConfigurator(_configDataSource.Random);
            configuratorForFsMode.Add(_configuration.MysteryFsIconId, _configuration.MysterySymbolsReplaceFsProbabilities);
            configuratorForFsMode.Add(_configuration.MysteryFsAfterWheelBonusIconId, _configuration.MysterySymbolsReplaceFsWheelBonusProbabilities);

            var replaceMysteryWithSymbolByProbabilitiesForFsMode =
                new ProbabilitiesReplaceMysteryRule(configuratorForFsMode);

            // These three registrations cover the free-spin reel mode only.
            AddRule(RulesModeType.NotForFreeSpinOnly, ReelsModeType.FreeSpinModeOnly, replaceMysteryWithSymbolByProbabilitiesForFsMode,
                featureInputTypes);

            AddRule(RulesModeType.SuperFreeSpinsModeOnly, ReelsModeType.FreeSpinModeOnly, replaceMysteryWithSymbolByProbabilitiesForFsMode,
                featureInputTypes);

            AddRule(RulesModeType.FreeSpinsModeOnly, ReelsModeType.FreeSpinModeOnly, replaceMysteryWithSymbolByProbabilitiesForFsMode,
                featureInputTypes);
        }

        protected override AbstractRuleReplaceUseRandom GetReplacedStackedRule()
        {
            // Returns a new rule on each call, built from the tall-icon source, the shared Random
            // and the configuration.
            return new Episodes2ReplaceStackRule(_configuration.ReplacingTallIconsSource, _configDataSource.Random, _configuration);
        }

        private void CreateRulesForWatermarks()
        {
            var featureInputTypes = new[] { "TypeBySymbolReplace" };
            var rulesModeType = RulesModeType.NotForFreeSpinOnly;

            var watermarksReplaceRuleSet = _watermarksBuilder.GetWatermarksReplaceRuleSet();

            // The rule set must hold at least two icons under each of the two watermark keys.
            var applyWatermarksTypeRule1 = new ApplySymbolTypeRule(watermarksReplaceRuleSet[SymbolTypes.Watermark][0], SymbolTypes.Watermark);
            var applyWatermarksTypeRule2 = new ApplySymbolTypeRule(watermarksReplaceRuleSet[SymbolTypes.Watermark][1], SymbolTypes.Watermark);
            var applyWatermarksTypeRule3 = new ApplySymbolTypeRule(watermarksReplaceRuleSet[SymbolTypes.MindBenderWatermark][0], SymbolTypes.MindBenderWatermark);
            var applyWatermarksTypeRule4 = new ApplySymbolTypeRule(watermarksReplaceRuleSet[SymbolTypes.MindBenderWatermark][1], SymbolTypes.MindBenderWatermark);

            var replaceByTypeRule = new ReplaceTypeBySymbolChainHandler();

            // The four tag rules come before the replace handler, so icons are typed before they
            // are replaced by type.
            var replaceWatermarksRule = new CompositeRule(applyWatermarksTypeRule1, applyWatermarksTypeRule2, applyWatermarksTypeRule3,
                applyWatermarksTypeRule4, replaceByTypeRule);

            AddRule(rulesModeType, ReelsModeType.EachReelsMode, replaceWatermarksRule, featureInputTypes);
            // The free-spin and super-free-spin modes get only the replace handler, with no
            // tagging added in this method.
            AddRule(RulesModeType.FreeSpinsModeOnly, ReelsModeType.EachReelsMode, replaceByTypeRule, featureInputTypes);
            AddRule(RulesModeType.FreeSpinsModeOnly, ReelsModeType.FreeSpinModeOnly, replaceByTypeRule, featureInputTypes);

            AddRule(RulesModeType.SuperFreeSpinsModeOnly, ReelsModeType.EachReelsMode, replaceByTypeRule, featureInputTypes);
            AddRule(RulesModeType.SuperFreeSpinsModeOnly, ReelsModeType.FreeSpinModeOnly, replaceByTypeRule, featureInputTypes);


            // Registered after the rules that name "TypeBySymbolReplace" as their input.
            var replaceMapSet = _watermarksBuilder.GetWatermarksReplaceMapSet();
            AddBuilder("TypeBySymbolReplace", new GetMeAStoryRuleBuilder(_configurationReplaceIconFeatureType, replaceMapSet));
        }
    }
}
