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
            ["WhoWantsToBeAMillionaireModule/Game_1/bonusWin@.object"] = "",
            ["WhoWantsToBeAMillionaireModule/Game_1/popups/jackpotGrand/jackpotGrand_@.object"] = "",
            ["WhoWantsToBeAMillionaireModule/Game_1/popups/jackpotWin/jackpotMajor_@.object"] = "",
            ["WhoWantsToBeAMillionaireModule/Game_1/popups/jackpotWin/jackpotMinor_@.object"] = "",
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

        public void Dispose() => _round.Dispose();
    }
}
