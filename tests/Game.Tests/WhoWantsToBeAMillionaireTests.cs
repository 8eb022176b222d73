using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace Game.Tests
{
    /// <summary>125/WhoWantsToBeAMillionaire: the quiz bonus, started by its type through the bonus game host.</summary>
    [Collection("App")]
    public sealed class WhoWantsToBeAMillionaireTests : IDisposable
    {
        private readonly BonusGameRound _round = new BonusGameRound(new Dictionary<string, string>
        {
            ["WhoWantsToBeAMillionaireModule/Game_1/scene@.object"] = string.Join("\n", Enumerable.Range(0, 13).Select(i => $"root/interact_item_{i}")),
        });

        [Fact]
        public void ChosenAnswerIsSentOnlyOnTheFinalAnswerAndAWrongOneEndsTheQuizWithTheWinReached()
        {
            // Eight steps up the pay table; the first (matched at the end) is the win kept after a wrong answer.
            string Steps(bool firstMatched) => string.Join(",", Enumerable.Range(0, 8).Select(i => $"{{\"combinationId\":{i},\"complete\":false," +
                $"\"features\":[{{\"matched\":{(firstMatched && i == 0).ToString().ToLowerInvariant()}}}],\"rewards\":[{{\"type\":\"COINS\",\"value\":{(i + 1) * 100}}}]}}"));
            string Answers(int selected) => string.Join(",", Enumerable.Range(0, 4).Select(i =>
                $"{{\"itemId\":{i},\"info\":{{\"selected\":{(i == selected).ToString().ToLowerInvariant()},\"probability\":{(i == 0 ? 40 : 20)}}}}}"));
            _round.Start("MedusaMagicMirror", "{\"info\":{\"roundId\":0,\"hintId\":\"call_0\",\"gameRound\":0,\"totalWin\":0},\"items\":[" + Answers(-1) + "],\"combinations\":[" + Steps(false) + "]}",
                (2, "{\"gameOver\":true,\"roundId\":0,\"info\":{\"hintId\":\"call_0\",\"gameRound\":0,\"totalWin\":100},\"selectedItems\":[" + Answers(2) + "],\"combinations\":[" + Steps(true) + "]}"));

            // The start screen: once the intro has disabled the answers, the start button.
            FeatureLogin.WaitUntil(() => _round.IsEnabled("interact_item_9") && !_round.IsEnabled("interact_item_2"));
            _round.TapUntil(() => _round.IsEnabled("interact_item_2"), "interact_item_9");
            // An answer is chosen (the final answer button comes up), and sent only with the final answer.
            _round.TapUntil(() => _round.IsEnabled("interact_item_5"), "interact_item_2");
            Assert.Empty(_round.Server.RequestsTo("bonusgame/game/g-1/2"));
            _round.TapUntil(() => _round.Picked(2), "interact_item_5");
            _round.TapUntil(() => _round.Ended.Count == 1, "btn_close");

            Assert.Equal(100d, _round.Prizes.Single().WinAmount);
        }

        [Fact]
        public void WalkingAwayShowsTheWinReachedSendsItAndPaysIt()
        {
            // A quiz restored on its third step (100, 200, 300 ... up the pay table), where the player walks away with 300.
            string Steps(int matched) => string.Join(",", Enumerable.Range(0, 8).Select(i => $"{{\"combinationId\":{i},\"complete\":false," +
                $"\"features\":[{{\"matched\":{(i == matched).ToString().ToLowerInvariant()}}}],\"rewards\":[{{\"type\":\"COINS\",\"value\":{(i + 1) * 100}}}]}}"));
            string Items(int selected) => string.Join(",", Enumerable.Range(0, 5).Select(i =>
                $"{{\"itemId\":{i},\"info\":{{\"selected\":{(i == selected).ToString().ToLowerInvariant()},\"probability\":{(i == 4 ? 0 : 25)}}}}}"));
            _round.Start("MedusaMagicMirror", "{\"info\":{\"roundId\":2,\"hintId\":\"call_0\",\"gameRound\":2,\"totalWin\":200},\"items\":[" + Items(-1) + "],\"combinations\":[" + Steps(1) + "]}",
                (4, "{\"gameOver\":true,\"roundId\":2,\"info\":{\"hintId\":\"call_0\",\"gameRound\":2,\"totalWin\":300},\"selectedItems\":[" + Items(4) + "],\"combinations\":[" + Steps(2) + "]}"));

            // The walk away button asks first, with the win reached; its yes is sent as the walk away pick (4).
            _round.TapUntil(() => _round.TextOf("win_txt") == "300", "interact_item_4");
            Assert.False(_round.Picked(4));
            _round.TapUntil(() => _round.Picked(4), "interact_item_7");
            _round.TapUntil(() => _round.Ended.Count == 1, "btn_close");

            Assert.Equal(300d, _round.Prizes.Single().WinAmount);
        }

        [Fact]
        public void TheLastRightAnswerShowsTheGrandJackpotPopupWithItsWin()
        {
            // A quiz restored on its last step; the right answer completes the grand jackpot (step 7, goods) worth 50,000.
            string Steps(bool won) => string.Join(",", Enumerable.Range(0, 8).Select(i => $"{{\"combinationId\":{i},\"complete\":{(won && i == 7).ToString().ToLowerInvariant()}," +
                $"\"features\":[{{\"matched\":{(i == (won ? 7 : 6)).ToString().ToLowerInvariant()}}}],\"rewards\":[{{\"type\":\"{(i == 7 ? "GOODS" : "COINS")}\",\"value\":{(i + 1) * 100}}}]}}"));
            string Answers(int selected) => string.Join(",", Enumerable.Range(0, 4).Select(i =>
                $"{{\"itemId\":{i},\"info\":{{\"selected\":{(i == selected).ToString().ToLowerInvariant()},\"probability\":25}}}}"));
            _round.Start("MedusaMagicMirror", "{\"info\":{\"roundId\":6,\"hintId\":\"call_0\",\"gameRound\":6,\"totalWin\":700},\"items\":[" + Answers(-1) + "],\"combinations\":[" + Steps(false) + "]}",
                (1, "{\"gameOver\":true,\"roundId\":6,\"info\":{\"hintId\":\"call_0\",\"gameRound\":6,\"totalWin\":50000},\"selectedItems\":[" + Answers(1) + "],\"combinations\":[" + Steps(true) + "]}"));

            // Once restored (the pay table written, the final answer button off), an answer is chosen and given as final.
            FeatureLogin.WaitUntil(() => _round.TextOf("txt_6") == "700" && !_round.IsEnabled("interact_item_5"));
            _round.TapUntil(() => _round.IsEnabled("interact_item_5"), "interact_item_1");
            _round.TapUntil(() => _round.Picked(1), "interact_item_5");
            FeatureLogin.WaitUntil(() => _round.TextOf("txt_totalWin") == "50,000", 30000);
            _round.TapUntil(() => _round.Ended.Count == 1, "btn_close");

            Assert.Equal(50000d, _round.Prizes.Single().WinAmount);
        }

        public void Dispose() => _round.Dispose();
    }
}
