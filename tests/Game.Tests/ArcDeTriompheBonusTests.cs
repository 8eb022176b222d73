/*
 * Plays one pick-items bonus round through the bonus round helper. The round is given the
 * resources the bonus loads, a start answer with six unpicked items and six one-step sets, and a
 * scripted answer for tapping item 4. The test taps start, that item, then the button back to the
 * game, and reads the single prize it paid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.ArcDeTriompheBonus.BonusGameContainer;
using Xunit;

namespace Game.Tests
{
    /// <summary>125/ArcDeTriompheBonus: the pick-items bonus, started by its type through the bonus game host.</summary>
    [Collection("App")]
    public sealed class ArcDeTriompheBonusTests : IDisposable
    {
        /// <summary>
        /// One resource per line: the close and more-info buttons, then item_0 to item_5.
        /// </summary>
        private readonly BonusGameRound _round = new BonusGameRound(new Dictionary<string, string>
        {
            [ArcDeTriompheBonusConstants.BonusResourcePath] = "game/btn_close\ngame/btn_moreInfo\n" + string.Join("\n", Enumerable.Range(0, 6).Select(i => $"game/item_{i}")),
        });

        [Fact]
        public void LastPickPaysTheAverageBetTimesTheReachedStepsMultipliers()
        {
            // Six sets of one step each, paying 2, 3, 5, 8, 10 and 20 times the average bet (100); one pick left.
            var multipliers = new[] { 2, 3, 5, 8, 10, 20 };
            var sets = string.Join(",", multipliers.Select((m, i) => $"{{\"combinationId\":{i},\"info\":{{\"featureId\":{i}}},\"features\":[{{\"id\":{i}}}]," +
                $"\"rewards\":[{{\"type\":\"COINS_MULTIPLIER\",\"value\":{m}}}]}}"));
            // Item i reveals feature (i + 3) % 6, so item 4 reveals feature (4 + 3) % 6 = 1, the
            // set paying 3 times; 300 = 100 × 3. Selected marks the picked item, and -1 marks
            // none.
            string Items(int selected) => string.Join(",", Enumerable.Range(0, 6).Select(i =>
                $"{{\"itemId\":{i},\"info\":{{\"selected\":{(i == selected).ToString().ToLowerInvariant()},\"feature\":{(i + 3) % 6}}}}}"));
            _round.Start("ArcDeTriomphe", "{\"info\":{\"seed\":100,\"roundId\":0,\"picksLeft\":1},\"items\":[" + Items(-1) + "],\"combinations\":[" + sets + "]}",
                (4, "{\"gameOver\":true,\"info\":{\"picksLeft\":0},\"selectedItems\":[" + Items(4) + "],\"combinations\":[" + sets + "]}"));

            // Taps "btn_start" and "item_4" until the round reports item 4 as picked, then
            // "btn_backToGame" until the round has ended once.
            _round.TapUntil(() => _round.Picked(4), "btn_start", "item_4");
            _round.TapUntil(() => _round.Ended.Count == 1, "btn_backToGame");

            // Item 4 was of set 1 (x3).
            Assert.Equal(300d, _round.Prizes.Single().WinAmount);
        }

        public void Dispose() => _round.Dispose();
    }
}
