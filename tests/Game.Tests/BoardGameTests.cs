/*
 * Signs in against a local server object and calls the board game services directly, checking the
 * models they build and the requests they send. Each test stores its server answers before it
 * calls LogIn, so _session is set inside the test; Dispose releases it on the host only when it
 * was set. The roll and state tests pass the server's DTOs through the model builders resolved
 * from the session. The progress tests push messaging frames and receive them through
 * subscriptions on the progress notify service for one board type.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.BoardGame.API;
using BRITEVEX.BoardGame.API.Enum;
using BRITEVEX.BoardGame.API.Model;
using BRITEVEX.BoardGame.API.Model.Reward;
using BRITEVEX.BoardGame.Model.Builder;
using BRITEVEX.BoardGame.Model.Dto.Rewards.SkuData;
using BRITEVEX.BoardGame.Service;
using Server;
using SF.Common.Model;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 122's board games in the started program: a roll played on the board service and built into its moves and
    /// rewards, the challenge's state built into the board and its map, and the rule engine's goal progress pushed to
    /// the handlers of its board type.
    /// </summary>
    [Collection("App")]
    public sealed class BoardGameTests : IDisposable
    {
        /// <summary>
        /// Started per test instance, so answers and logged requests do not carry over.
        /// </summary>
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        /// <summary>
        /// Null until a test signs in; Dispose checks for null.
        /// </summary>
        private ILifetimeScope _session;

        public BoardGameTests()
        {
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
        }

        [Fact]
        public async Task ARollIsPlayedOnTheActiveBoardAndItsRewardsBuilt()
        {
            // One play answer for board 2 on the snl route: start 3, wedge 4 of value 5, 6 tokens,
            // timestamp 77, then a Final card reward and a MidBoard coin reward, sent in that
            // order.
            _server.Enqueue("board_games/snl/2/play", 200,
                "{\"startPosition\":3,\"wedge\":{\"id\":4,\"value\":5},\"checkpoints\":[4,8],\"tokens\":6,\"timestamp\":77," +
                "\"rewards\":[{\"source\":\"Final\",\"sku\":{\"id\":\"Card\",\"data\":{\"packageId\":\"p-1\"}}}," +
                "{\"source\":\"MidBoard\",\"sku\":{\"id\":\"Coins\",\"data\":{\"amount\":500}}}]}");
            _session = await FeatureLogin.LogIn(_app, _server);

            var dto = await _session.Resolve<IBoardGameApi>().GetMovesResult(BoardType.SnakeAndLadders, 2);
            // The 6 is checked against the wedge id; the last assertion passes 3, which is below
            // wedge 4, and gets no roll.
            var moves = _session.Resolve<BoardMovesModelBuilder>().BuildMovesModel(dto, 6);

            Assert.Equal((3, 4, 5, 6, 77L), (moves.StartPosition, moves.WedgeId, moves.WedgeValue, moves.MovesLeft, moves.Timestamp));
            // The built list puts MidBoard before Final, the reverse of the order the server sent.
            Assert.Equal(new[] { BoardRewardSourceType.MidBoard, BoardRewardSourceType.Final }, moves.BoardRewardsListModel.Rewards.Select(r => r.Source));
            Assert.Equal(500d, moves.BoardRewardsListModel.Rewards[0].Sku.GetData<CoinsSkuDataDto>().amount);
            Assert.Equal("p-1", moves.BoardRewardsListModel.Rewards[1].Sku.GetData<CardSkuDataDto>().packageId);
            var request = Assert.Single(_server.RequestsTo("board_games/snl/2/play"));
            Assert.Equal("POST", request.Method);
            // The play is a POST whose body carries user_id=7.
            Assert.Contains("user_id=7", request.Body);

            // A wedge past the board's largest id is no roll.
            Assert.Same(BoardMovesModel.Empty, _session.Resolve<BoardMovesModelBuilder>().BuildMovesModel(dto, 3));
        }

        [Fact]
        public async Task TheChallengesStateIsBuiltIntoTheBoardAndItsMap()
        {
            // Three boards from the Board helper, board 2 current at position 7 with 4 of 10
            // tokens and a timeLeft of 90000.
            _server.Store("board_games/snl/state",
                "{\"challengeId\":\"c-1\",\"assetId\":\"snakes_1\",\"timeLeft\":90000,\"rewards\":[{\"id\":\"Coins\",\"data\":{\"amount\":1000}}]," +
                "\"boards\":[" + Board(1, "one") + "," + Board(2, "two") + "," + Board(3, "three") + "]," +
                "\"state\":{\"boardId\":2,\"tokens\":4,\"maxTokens\":10,\"position\":7}}");
            _session = await FeatureLogin.LogIn(_app, _server);

            var dto = await _session.Resolve<IBoardGameApi>().GetBoardChallenge(BoardType.SnakeAndLadders);
            var info = _session.Resolve<BoardFullInfoModelBuilder>().Build(dto);

            // Boards before the current one are Completed, the current one Active and later ones
            // Locked.
            Assert.Equal(new[] { BoardInfoState.Completed, BoardInfoState.Active, BoardInfoState.Locked }, info.Storage.MapModels.Select(m => m.State));
            Assert.Equal((1000d, "c-1"), (info.Storage.ChallengeCompleteReward, info.GameModel.ChallengeId));
            // Stage 2 is the current board; 6 rows for 25 cells in 4 columns; the moves count is
            // the 4 tokens and the position is 7.
            Assert.Equal((2, 6, 4, 7), (info.GameModel.BoardState.StageNumber, info.GameModel.BoardState.RowsQuantity, info.GameModel.UserState.MovesCount, info.GameModel.UserState.BoardPosition));
            // Board 2's rewards as the Board helper writes them: 2 × 100 = 200 coins and card
            // package pack-2.
            Assert.Equal((200d, "pack-2"), (info.GameModel.BoardState.Reward.Coins, info.GameModel.BoardState.Reward.SlotoCardPackageId));
            // The range fits 90000 read as milliseconds, which puts expiry 90 seconds after the
            // read; the lower bound leaves room for time spent before the assertion.
            Assert.InRange(info.Storage.ExpiredDateTimeUtc, DateTime.UtcNow.AddSeconds(60), DateTime.UtcNow.AddSeconds(91));
        }

        [Fact]
        public async Task GoalProgressIsPushedToTheHandlersOfItsBoardType()
        {
            _session = await FeatureLogin.LogIn(_app, _server);
            var updates = new BlockingCollection<BoardProgressMessageModel>();
            var service = _session.Resolve<IBoardProgressNotifyService>();
            // The handler adds each update to a blocking collection, so the test can wait for it
            // with a timeout.
            var subscription = service.Subscribe(BoardType.SnakeAndLadders, updates.Add);

            // Only the gametokens frame is expected to reach the snakes-and-ladders handler, so
            // the first update taken must be p2's.
            _server.Push("messaging", Progress("p1", "other", 10));
            _server.Push("messaging", Progress("p2", "gametokens", 30));

            Assert.True(updates.TryTake(out var update, TimeSpan.FromSeconds(5)));
            // 30 of a goal of 50, parsed from the userState total and the goal amount, which
            // travel as JSON strings.
            Assert.Equal((BoardType.SnakeAndLadders, "r-1", 30d, 50d), (update.BoardType, update.RuleId, update.CurrentAmount, update.GoalAmount));

            // Once disposed, the handler hears no more.
            subscription.Dispose();
            _server.Push("messaging", Progress("p3", "gametokens", 40));
            // Half a second with no update counts as no delivery after Dispose.
            Assert.False(updates.TryTake(out _, TimeSpan.FromMilliseconds(500)));
        }

        [Fact]
        public async Task AHandlerThatDisposesItselfOnAnUpdateLeavesTheNextHandlerItsUpdate()
        {
            _session = await FeatureLogin.LogIn(_app, _server);
            var updates = new BlockingCollection<BoardProgressMessageModel>();
            var service = _session.Resolve<IBoardProgressNotifyService>();
            IDisposable first = null;
            // first is declared before the Subscribe call so that the lambda can capture it; the
            // handler disposes its own subscription while the update is being delivered.
            first = service.Subscribe(BoardType.SnakeAndLadders, _ => first.Dispose());
            var second = service.Subscribe(BoardType.SnakeAndLadders, updates.Add);

            _server.Push("messaging", Progress("p1", "gametokens", 30));

            // The second handler still receives the update after the first one removed itself.
            Assert.True(updates.TryTake(out _, TimeSpan.FromSeconds(5)));
            second.Dispose();
        }

        /// <summary>
        /// Doubled braces are literal braces in the interpolation. Board id n gives asset board_n,
        /// 25 cells in 4 columns, n × 100 coins and card package pack-n.
        /// </summary>
        private static string Board(int id, string name) =>
            $"{{\"id\":{id},\"name\":\"{name}\",\"assetId\":\"board_{id}\",\"cellsQuantity\":25,\"columnsQuantity\":4,\"coinsMultiplier\":150," +
            $"\"rewards\":[{{\"id\":\"Coins\",\"data\":{{\"amount\":{id * 100}}}}},{{\"id\":\"Card\",\"data\":{{\"packageId\":\"pack-{id}\"}}}}]}}";

        /// <summary>
        /// A GoalProgressed frame for rule r-1 on lane snl; goal and userState are JSON strings
        /// nested in the payload with escaped quotes, the goal amount always 50 and the total as
        /// given.
        /// </summary>
        private static string Progress(string id, string packageId, double total) =>
            $"{{\"id\":\"{id}\",\"type\":\"RuleEngine.GoalProgressed\",\"payload\":{{\"ruleId\":\"r-1\",\"laneId\":\"snl\",\"packageId\":\"{packageId}\"," +
            $"\"ruleEngineNotificationTs\":5,\"goal\":\"{{\\\"amount\\\":50}}\",\"userState\":\"{{\\\"total\\\":{total}}}\"}}}}";

        public void Dispose()
        {
            if (_session != null)
                _app.Host.Run(() => _session.Dispose());
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
        }
    }
}
