/*
 * Fake-reel rules for this game, added on top of the default rules. In the main game, symbol 15 on
 * virtual reels is replaced with symbols from the mystery, minor, major and jackpot icon set. In
 * free games, two rules driven by the current spin response replace symbols according to what the
 * view reels contain. A builder registered under CurrentResponse supplies that parameter to the
 * free-game rules.
 */
namespace BRITEVEX.Machines.Games.Game478.Slot.Icons
{
    using System.Collections.Generic;
    using Machines.Slots.Components.FakeReels.Config.RulesConfig;
    using Machines.Slots.Components.FakeReels.RulesChain.Builders;
    using Machines.Networking.Model;
    using Game408.Slot.Rules;

    public class MightySilverDeluxeConfigProvider : DefaultRulesConfigProvider
    {
        public override void Configure()
        {
            base.Configure();

            // Maps each listed symbol index to the jackpot icon list. The rule also takes
            // IconReplaceSource, the jackpot reel indexes and the shared random source.
            var fromDisplayReelsRule = new ReplaceSymbolOnSpecificReelIfViewReelsContainsSymbol(
                new Dictionary<int, IReadOnlyList<int>>()
                {
                    { 0, MightySilverDeluxeConstants.JackpotIcons },
                    { 1, MightySilverDeluxeConstants.JackpotIcons },
                    { 2, MightySilverDeluxeConstants.JackpotIcons },
                    { 20, MightySilverDeluxeConstants.JackpotIcons },

                    { 12, MightySilverDeluxeConstants.JackpotIcons },
                    { 13, MightySilverDeluxeConstants.JackpotIcons },
                    { 14, MightySilverDeluxeConstants.JackpotIcons },

                    { 18, MightySilverDeluxeConstants.JackpotIcons }
                },
                MightySilverDeluxeConstants.IconReplaceSource,
                MightySilverDeluxeConstants.JackpotReelIndexes,
                _configDataSource.Random);
            // Second rule pairs symbol indexes: 0 and 1 map to {0, 1}, and 2 and 20 map to {2,
            // 20}. Unlike the first rule, it takes no reel index list.
            var fromDisplayReelsRule2 = new BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Rules.ReplaceSymbolOnReelIfViewReelsContainsSymbol(
                new Dictionary<int, IReadOnlyList<int>>()
                {
                    { 0, new int[] { 0, 1 } },
                    { 1, new int[] { 0, 1 } },
                    { 2, new int[] { 2, 20 } },
                    { 20, new int[] { 2, 20 } },
                },
                MightySilverDeluxeConstants.IconReplaceSource,
                _configDataSource.Random);
            
            var mainGameRule = new BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Rules.ReplaceSymbolsBySymbolsFromSource(
                symbolsIndexes:
                    new int[]
                    {
                        // Mystery
                        15
                    },
                symbolsForReplacing: MightySilverDeluxeConstants.MysteryMinorMajorJackpotIcons,
                random: _configDataSource.Random);
            AddRule(RulesModeType.MainGame, ReelsModeType.Virtual, mainGameRule);
            // Both free-game rules are added in this order and name CurrentResponse as their
            // parameter, which matches the builder key registered below.
            AddRule(RulesModeType.FreeGame, ReelsModeType.Virtual, fromDisplayReelsRule, new string[] { "CurrentResponse" });
            AddRule(RulesModeType.FreeGame, ReelsModeType.Virtual, fromDisplayReelsRule2, new string[] { "CurrentResponse" });
            //common
            AddBuilder("CurrentResponse", new SimpleParamExtractorBuilder<SpinResponseEx>("CurrentResponse"));
        }
    }
}
