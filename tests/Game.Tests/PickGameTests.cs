using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.PickGame.API.Enum;
using BRITEVEX.PickGame.API.Model;
using BRITEVEX.PickGame.API.Model.Rewards;
using BRITEVEX.PickGame.API.Service;
using BRITEVEX.PickGame.Model.Dto.Rewards;
using Server;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125's pick game client in the signed-in program: the player's progress towards each type of pick game read from
    /// the pick game service and kept by type, a game's board with the bundles it pays and a pick on it, and the
    /// server's pushed pick game messages relayed to the games.
    /// </summary>
    [Collection("App")]
    public sealed class PickGameTests : IDisposable
    {
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;

        public PickGameTests()
        {
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            _session = FeatureLogin.LogIn(_app, _server).GetAwaiter().GetResult();
        }

        [Fact]
        public async Task ProgressIsReadPerGameTypeAndKeptByType()
        {
            _server.Store("pick-game/progress", "{\"progressInfoList\":[" +
                "{\"blastGameId\":7,\"assetId\":\"blast_2\",\"extraPicksAmount\":1,\"priority\":2,\"status\":\"PROGRESSING\",\"timeToFinishSec\":60}," +
                "{\"blastGameId\":5,\"assetId\":\"blast_1\",\"extraPicksAmount\":3,\"priority\":1,\"status\":\"PROGRESSING\",\"timeToFinishSec\":3600}]}");
            var service = _session.Resolve<IPickGameProgressService>();

            var progress = await service.GetPickGameProgressInfo(PickGameType.NORMAL);

            // The progress of the lowest priority is the one played.
            Assert.Equal((PickGameType.NORMAL, 5, "blast_1", 3, ProgressStatus.Progressing), (progress.Type, progress.PickGameId, progress.AssetId, progress.ExtraPicksAmount, progress.Status));
            Assert.InRange((progress.FinishTime - DateTime.UtcNow).TotalSeconds, 3500, 3600);
            var request = Assert.Single(_server.RequestsTo("pick-game/progress"));
            Assert.Contains("gameType=NORMAL", request.Body);
            Assert.Contains("sessionId=s-1", request.Body);
            Assert.Same(progress, service.GetCachedProgressInfo(PickGameType.NORMAL));
            Assert.Same(PickGameProgressInfoModel.Empty, service.GetCachedProgressInfo(PickGameType.MILESTONES));
        }

        [Fact]
        public async Task ANewProgressTakesItsAchievementsProgressAndIsEmptyWithoutIt()
        {
            _server.Store("achievementInfoList", "[{\"achievementId\":\"a1\",\"goalInfoList\":[{\"guid\":\"g-1\",\"status\":\"ACTIVE\"," +
                "\"goal\":\"{\\\"target\\\":120}\",\"userState\":\"{\\\"progress\\\":30}\"}]}]");
            _server.Store("pick-game/progress", "{\"progressInfoList\":[{\"blastGameId\":9,\"assetId\":\"doors_1\",\"priority\":1,\"status\":\"NEW\",\"achievementId\":\"a1\"}]}");
            var service = _session.Resolve<IPickGameProgressService>();

            var progress = await service.GetPickGameProgressInfo(PickGameType.MILESTONES);

            Assert.Equal((9, ProgressStatus.New, "g-1", 0.25f), (progress.PickGameId, progress.Status, progress.Guid, progress.CurrentProgress));

            _server.Store("achievementInfoList", "[]");
            Assert.Same(PickGameProgressInfoModel.Empty, await service.GetPickGameProgressInfo(PickGameType.MILESTONES));
        }

        [Fact]
        public async Task ABoardIsReadWithItsBundlesAndAPickPaysItsRewards()
        {
            _server.Store("bundles", "[{\"id\":\"b-final\",\"name\":\"Final\",\"skuUnits\":[{\"id\":\"u-1\",\"skuId\":\"0\",\"multiplier\":1,\"data\":{\"amount\":50000}}]}]");
            _server.Store("pick-game/board", "{\"boards\":[{\"id\":1},{\"id\":2}],\"currentBoardId\":11,\"currentBoardPosition\":1," +
                "\"items\":[{\"position\":0,\"type\":\"HIDDEN\"},{\"position\":1,\"type\":\"HIDDEN\"}],\"blastGameId\":5,\"assetId\":\"blast_1\"," +
                "\"finalBundleId\":\"b-final\",\"totalBoardsAmount\":2,\"extraPicksAmount\":2,\"status\":\"NOT_COMPLETED\"}");
            _server.Store("pick-game/pick", "{\"item\":{\"position\":1,\"type\":\"COINS\"},\"extraPicksAmount\":1,\"extraPickUsed\":true," +
                "\"outcome\":\"EXTRA_PICK_REWARD\",\"rewardInfoList\":[{\"skuId\":\"0\",\"skuData\":{\"amount\":2500}}," +
                "{\"skuId\":\"74\",\"rewardResult\":{\"gameId\":\"wg-3\"}},{\"skuId\":\"999\"}]}");
            var service = _session.Resolve<IPickGameService>();

            var board = await service.GetBoardInfo(5, PickGameType.NORMAL);

            Assert.Equal((5, "blast_1", BoardStatus.NotCompleted, 50000d, true, false), (board.PickGameId, board.AssetId, board.Status, board.CoinsRewardAmount, board.IsFirstBoard, board.IsLastBoard));
            Assert.Equal(new[] { PickGameItemType.Hidden, PickGameItemType.Hidden }, board.Items.Select(i => i.Type));
            Assert.Contains("bundleIds=b-final", Assert.Single(_server.RequestsTo("bundles")).Query);
            Assert.Same(board, service.GetCachedBoardInfo(PickGameType.NORMAL));

            var pick = await service.PickItem(5, 1, PickGameType.NORMAL);

            Assert.Equal((PickGameItemType.Coins, PickItemOutcome.ExtraPickReward, 2500d, true, 1, true),
                (pick.RealPickResult, pick.Outcome, pick.RewardAmount, pick.HasCoinsReward, pick.ExtraPicksAmount, pick.ExtraPickUsed));
            Assert.Equal("wg-3", Assert.IsType<PickGameMiniGameRewardModel>(pick.RewardInfoList[1]).RewardResult.GameId);
            Assert.Equal(PickGameSkuIdStorage.Unknown, pick.RewardInfoList[2].SkuId);
            var request = Assert.Single(_server.RequestsTo("pick-game/pick")).Body;
            Assert.Contains("blastGameId=5", request);
            Assert.Contains("position=1", request);
        }

        [Fact]
        public void PushedPickGameMessagesAreRelayed()
        {
            var service = _session.Resolve<IPickGameMessagingService>();
            var progress = new ConcurrentQueue<PickGameProgressMessageModel>();
            var picks = new ConcurrentQueue<PickGameExtraPicksAddedMessageModel>();
            var available = 0;
            service.ProgressUpdatedAction += progress.Enqueue;
            service.ExtraPicksAddedAction += picks.Enqueue;
            service.PickGameAvailableAction += () => available++;

            // Pushed until the service's subscriptions (made as it is created) take them; a goal of another package is
            // not the pick game's.
            var pushes = 0;
            FeatureLogin.WaitUntil(() =>
            {
                if (pushes++ % 20 == 0)
                {
                    _server.Push("messaging", Goal("achievements_daily", "g-2", 90, pushes));
                    _server.Push("messaging", Goal("achievements_blasts", "g-1", 40, pushes));
                    _server.Push("messaging", "{\"id\":\"x" + pushes + "\",\"type\":\"blastgames.extraPicksAdded\",\"payload\":{\"currentAmount\":4,\"gameType\":\"MILESTONES\"}}");
                    _server.Push("messaging", "{\"id\":\"a" + pushes + "\",\"type\":\"blastgames.blastGameAvailable\",\"payload\":{}}");
                }
                return !progress.IsEmpty && !picks.IsEmpty && available > 0;
            }, 60000);

            Assert.All(progress, p => Assert.Equal((40d, 100d, "g-1"), (p.Progress, p.Target, p.Guid)));
            Assert.All(picks, p => Assert.Equal((PickGameType.MILESTONES, 4), (p.GameType, p.PicksAmount)));
        }

        private static string Goal(string package, string guid, int progress, int id) =>
            $"{{\"id\":\"m{package}{id}\",\"type\":\"RuleEngine.GoalProgressed\",\"payload\":{{\"packageId\":\"{package}\",\"laneId\":\"{guid}\"," +
            $"\"userState\":\"{{\\\"progress\\\":{progress},\\\"eventsCount\\\":2}}\",\"goal\":\"{{\\\"target\\\":100}}\"}}}}";

        public void Dispose()
        {
            _app.Host.Run(() => _session.Dispose());
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
        }
    }
}
