using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace Game.Tests
{
    /// <summary>125/RoyalFlipBonus: its 24 coins flipped, started by its type through the bonus game host.</summary>
    [Collection("App")]
    public sealed class RoyalFlipBonusTests : IDisposable
    {
        private readonly BonusGameRound _round = new BonusGameRound(new Dictionary<string, string>
        {
            ["PickLines/RoyalFlipBonus/game/scene@.object"] = "main_mc/btn_close\nmain_mc/btn_moreInfo\nmain_mc/btn_sound\n" +
                string.Join("\n", Enumerable.Range(0, 24).Select(i => $"main_mc/item_{i}")),
        });

        [Theory, InlineData(0), InlineData(3)]
        public void FlippedMultiplierCoinShowsItsMultiplierAndTheEndPaysTheBetTimesTheMatchedMultipliers(int combinationId)
        {
            // The combination of feature 0 (its id the feature's or another) pays x2 a coin found, combination 6 ends the
            // game; the round starts at x1 with an average bet of 100.
            string Combinations(int found) => $"{{\"combinationId\":{combinationId},\"matchCount\":{found},\"features\":[{{\"id\":0}}],\"rewards\":[{{\"type\":\"COINS_MULTIPLIER\",\"value\":2}}]}}," +
                "{\"combinationId\":6,\"matchCount\":0,\"features\":[{\"id\":6}],\"rewards\":[{\"type\":\"END_GAME\"}]}";
            var coins = string.Join(",", Enumerable.Range(0, 24).Select(i => $"{{\"itemId\":{i},\"info\":{{\"selected\":false,\"feature\":-1}}}}"));
            _round.Start("RoyalFlip", "{\"info\":{\"seed\":100,\"simpleValues\":{\"initialMultiplier\":1}},\"items\":[" + coins + "],\"combinations\":[" + Combinations(0) + "]}",
                (5, "{\"gameOver\":true,\"info\":{\"seed\":100,\"simpleValues\":{\"initialMultiplier\":1}},\"selectedItems\":[{\"itemId\":5,\"info\":{\"selected\":true,\"feature\":0}}]," +
                    "\"combinations\":[" + Combinations(1) + "]}"));

            _round.TapUntil(() => _round.Picked(5), "btn_start", "item_5");
            // The coin shows its combination's multiplier.
            FeatureLogin.WaitUntil(() => _round.TextOf("multi_txt5c") == "x2");
            _round.TapUntil(() => _round.Ended.Count == 1, "btn_backToGame");

            Assert.Equal(300d, _round.Prizes.Single().WinAmount);
            Assert.NotEmpty(_round.Vibrations);
        }

        public void Dispose() => _round.Dispose();
    }
}
