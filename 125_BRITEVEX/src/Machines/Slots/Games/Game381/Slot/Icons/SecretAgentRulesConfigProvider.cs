/*
 * Adds this game's fake-reel rules on top of the default configuration and registers the parameter
 * builders they use. Init mode applies a symbol-type rule and then a stack replacement on regular
 * and free-spin reels. Response mode applies only the stack replacement. Spin mode, for regular
 * reels only, rewrites icon text as formatted cash amounts. Each rule names the builder keys it
 * needs, and every key listed in the two arrays is registered with AddBuilder at the end.
 */
using BRITEVEX.Machines.Slots.Components.FakeReels.Config.RulesConfig;
using BRITEVEX.Machines.Slots.Components.FakeReels.Models;
using BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Builders;
using BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Rules;
using BRITEVEX.Machines.Slots.Components.FakeReels.UnityAbstractions;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.BetRanges.Calculators;
using BRITEVEX.Machines.Slots.Games.Common.BetRanges.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.Components.Icons;
using BRITEVEX.Machines.Slots.Games.Common.Data;
using BRITEVEX.Machines.Slots.Games.Common.Data.Spin.Dto;
using BRITEVEX.Machines.Slots.Games.Common.FakeReelRules;
using BRITEVEX.TextValueFormatter.Implementation.Container;

namespace BRITEVEX.Machines.Slots.Games.Game381.Slot.Icons
{
    public class SecretAgentRulesConfigProvider : DefaultRulesConfigProvider
    {
        public override void Configure()
        {
            // Base configuration runs first, so these rules are added after the default ones.
            base.Configure();

            // Only reel 20 is passed to the text-replacement rule.
            var defaultIncludedReels = new[] { 20 };

            var spinRuleBuilders = new[]
            {
                "IconModel",
                "BetValue"
            };

            var initRuleBuilders = new[]
            {
                "CurrentResponse",
                "ReplaceIconsSource"
            };

            var cashRangeFormatter = new DoubleRangeFormatContainer();

            // The predicate always returns true, so every icon on the included reels is eligible.
            // Amounts use the double-range formatter and the dollar template.
            var replaceTextRule = new ReplaceIconTextOnSpecifiedReels(
                defaultIncludedReels,
                (source, index) => true, "ReelIndexesSource", cashRangeFormatter,
                CommonConstants.DollarAmountTemplate);

            // Symbol id 22 is marked Stacked before the stack replacement runs, because
            // CompositeRule takes its rules in this order.
            var applySymbolTypeRule = new ApplySymbolTypeRule(22, SymbolTypes.Stacked);
            // Shares the config data source's random with the other rules.
            var replaceStackRule = new ReplaceStackRule(_configDataSource.Random);

            var compositeRule = new CompositeRule(
                applySymbolTypeRule,
                replaceStackRule
            );

            AddRule(RulesModeType.Init, ReelsModeType.Regular, compositeRule, initRuleBuilders);
            AddRule(RulesModeType.Init, ReelsModeType.FreeSpin, compositeRule, initRuleBuilders);

            // Response mode reuses the replace-stack instance without the symbol-type step, but
            // still takes the init builder keys.
            AddRule(RulesModeType.Response, ReelsModeType.Regular, replaceStackRule, initRuleBuilders);
            AddRule(RulesModeType.Response, ReelsModeType.FreeSpin, replaceStackRule, initRuleBuilders);

            // No Spin rule is registered for free-spin reels here.
            AddRule(RulesModeType.Spin, ReelsModeType.Regular, replaceTextRule, spinRuleBuilders);

            AddBuilder("BetValue", new SimpleParamExtractorBuilder<double>("BetValue"));
            AddBuilder("IconModel", new SimpleParamExtractorBuilder<global::ReelsEngine.IIconModel>("IconModel"));
            AddBuilder("CurrentResponse", new SimpleParamExtractorBuilder<global::BRITEVEX.Machines.Networking.Model.SpinResponseEx>("CurrentResponse"));
            // Unlike the extractors, this builder always yields the fixed constant array rather
            // than a value read by key.
            AddBuilder("ReplaceIconsSource", new SimpleProxyBuilder<int[]>(SecretAgentConstants.ReplacingIconsSource));
        }
    }
}
