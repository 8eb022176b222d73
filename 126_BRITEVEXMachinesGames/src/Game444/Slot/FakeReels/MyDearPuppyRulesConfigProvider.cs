/*
 * Adds a game-specific fake-reel rule on top of the default configuration. The rule replaces
 * symbols on oversize reels while spinning at the start and finish of respins. It uses the game's
 * oversize icons, its high/low icon indexes and the configured random source. The rule needs a
 * "CurrentResponse" parameter, and a matching extractor is registered under the same key.
 */
using System.Collections.Generic;
using ReelsEngine.BaseGame.ReelNetAPI;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.FakeReels.Config.RulesConfig;
using BRITEVEX.Machines.Slots.Components.FakeReels.Models;
using BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Builders;
using BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Rules;

namespace BRITEVEX.Machines.Games.Game444.Slot.FakeReels
{
    internal class MyDearPuppyRulesConfigProvider : DefaultRulesConfigProvider
    {
        public override void Configure()
        {
            // Default rules and builders are registered first, and this rule is added to them.
            base.Configure();

            // Each of the first two oversize icons maps to the full oversize list. OverSizeIcons
            // must have at least two entries with different first and second values; otherwise
            // indexing throws, or the initializer throws on a duplicate key.
            var dictionary = new Dictionary<int, IReadOnlyList<int>>
            {
                { MyDearPuppyConstants.OverSizeIcons[0], MyDearPuppyConstants.OverSizeIcons },
                { MyDearPuppyConstants.OverSizeIcons[1], MyDearPuppyConstants.OverSizeIcons }
            };

            var replaceSymbolRule = new ReplaceSymbolOnReelsForStartAndEndRespins(dictionary, MyDearPuppyConstants.HiLowIconIndexes, _configDataSource.Random);
            
            const RulesModeType rulesMode = RulesModeType.SpinningStartAndFinishReSpin;
            const ReelsModeType reelsMode = ReelsModeType.OverSize;
            // The rule runs only when this parameter can be supplied. The extractor registered
            // below uses the same "CurrentResponse" key.
            string[] requiredParams = { "CurrentResponse" };
            AddRule(rulesMode, reelsMode, replaceSymbolRule, requiredParams);
            
            AddBuilder("CurrentResponse", new SimpleParamExtractorBuilder<SpinResponseEx>("CurrentResponse"));
        }

    }
}
