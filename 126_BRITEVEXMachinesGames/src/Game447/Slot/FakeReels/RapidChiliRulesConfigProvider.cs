/*
 * Adds the game's fake-reel rules on top of the default configuration. Mystery icons are replaced
 * by probability, with one table for view reels and another for spinning reels in every rules
 * mode. In free spins, symbols on the fake reels are also replaced according to what the view
 * reels contain. Every rule requires the current spin response parameter.
 */
#region Using Directives
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Components.FakeReels.Config.RulesConfig;
using BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain;
using BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Builders;
using BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Rules;
using BRITEVEX.Machines.Networking.Model;
#endregion
namespace BRITEVEX.Machines.Games.Game447.Slot.FakeReels
{
    public class RapidChiliRulesConfigProvider : DefaultRulesConfigProvider
    {
        public override void Configure()
        {
            base.Configure();
            CreateRulesForMysteryReplacement();
            ReplaceScatterIconsConfiguration();
        }

        private void CreateRulesForMysteryReplacement()
        {
            // Makes the "CurrentResponse" parameter that each rule below requires available.
            AddBuilder("CurrentResponse", new SimpleParamExtractorBuilder<SpinResponseEx>("CurrentResponse"));

            // The base table applies to view reels in base, free-spin and special modes alike.
            var baseProbabilitiesConfigurator = new ProbabilitiesConfigurator(_configDataSource.Random);
            baseProbabilitiesConfigurator.Add(RapidChiliConstants.MysteryIconId, RapidChiliConstants.MysterySymbolsReplaceBaseProbabilities);
            var baseProbabilitiesRule = new ProbabilitiesReplaceMysteryRule(baseProbabilitiesConfigurator);

            var baseRequiredParams = new[] { "CurrentResponse" };
            AddRule(RulesModeType.Base, ReelsModeType.View, baseProbabilitiesRule, baseRequiredParams);
            AddRule(RulesModeType.FreeSpin, ReelsModeType.View, baseProbabilitiesRule, baseRequiredParams);
            AddRule(RulesModeType.Special, ReelsModeType.View, baseProbabilitiesRule, baseRequiredParams);

            // The table named for free spins is used for spinning reels in all three rules modes,
            // not only in free spins.
            var fsProbabilitiesConfigurator = new ProbabilitiesConfigurator(_configDataSource.Random);
            fsProbabilitiesConfigurator.Add(RapidChiliConstants.MysteryIconId, RapidChiliConstants.MysterySymbolsReplaceFsProbabilities);
            var fsProbabilitiesRule = new ProbabilitiesReplaceMysteryRule(fsProbabilitiesConfigurator);

            AddRule(RulesModeType.Base, ReelsModeType.Spin, fsProbabilitiesRule, baseRequiredParams);
            AddRule(RulesModeType.FreeSpin, ReelsModeType.Spin, fsProbabilitiesRule, baseRequiredParams);
            AddRule(RulesModeType.Special, ReelsModeType.Spin, fsProbabilitiesRule, baseRequiredParams);
        }

        private void ReplaceScatterIconsConfiguration()
        {
            var requiredParams = new[] { "CurrentResponse" };
            // The rule receives a map from key 1 to a one-element list holding 1, the fake icon
            // ids, and the shared random source; it is registered only for free-spin mode, on both
            // view and spinning reels.
            var replaceRule = new ReplaceSymbolOnReelIfViewReelsContainsSymbol(new Dictionary<int, IReadOnlyList<int>> { {1, new []{1} } }, RapidChiliConstants.FakeIconsIds, _configDataSource.Random);

            AddRule(RulesModeType.FreeSpin, ReelsModeType.View, replaceRule, requiredParams);
            AddRule(RulesModeType.FreeSpin, ReelsModeType.Spin, replaceRule, requiredParams);

            AddBuilder("CurrentResponse", new SimpleParamExtractorBuilder<SpinResponseEx>("CurrentResponse"));
        }
    }
}
