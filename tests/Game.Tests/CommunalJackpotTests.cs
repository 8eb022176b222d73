/*
 * Exercises the communal jackpot service inside a signed-in session. Each test stores JSON
 * responses under endpoint paths on GameServerStandIn and signs in through FeatureLogin.LogIn. It
 * resolves ICommunalJackpotService from the session scope, then checks the parsed models, the
 * requests the server received, or the events raised from pushed messages. The server's base URL
 * reaches the app through an environment variable set before TestApp.Start. Dispose releases
 * things in reverse order: the session on the host thread, then the app, the server, and finally
 * the variable.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.CommunalJackpot.API.Enum;
using BRITEVEX.CommunalJackpot.API.Model;
using BRITEVEX.CommunalJackpot.API.Service;
using Server;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 044's communal jackpot service in the started program's signed-in session (045's contract and models): a
    /// jackpot's prize pools, a mini-game's wheel with its wedges' bundles resolved, the wheel played, and the pushed
    /// pool updates and game-ready notices.
    /// </summary>
    [Collection("App")]
    public sealed class CommunalJackpotTests : IDisposable
    {
        /// <summary>
        /// Started as a field initializer, so BaseUrl is available when the constructor sets the
        /// environment variable.
        /// </summary>
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        /// <summary>
        /// Set only by SignIn, so it stays null in a test that never signs in, which Dispose
        /// checks.
        /// </summary>
        private ILifetimeScope _session;

        public CommunalJackpotTests()
        {
            // Must come before TestApp.Start so the app started next points at this server;
            // Dispose clears it for the tests that follow.
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
        }

        private async Task<ICommunalJackpotService> SignIn()
        {
            // The scope is kept so Dispose can release it, and the service is resolved from it so
            // it belongs to this signed-in session.
            _session = await FeatureLogin.LogIn(_app, _server);
            return _session.Resolve<ICommunalJackpotService>();
        }

        [Fact]
        public async Task AJackpotsPrizePoolsAreReadInTierOrder()
        {
            // Pools are stored out of order (indexes 2, 0, 1), so the assertions show the model
            // orders them by jackpotIndex: amounts come back as 100, 500, 9000, and the last one
            // carries the winner's name. activeGames maps to ActiveMiniGames.
            _server.Store("communal_jackpot/QUEST_JP/info", "{\"jackpots\":[{\"jackpotInstanceId\":\"j-1\",\"maxAvailableJackpotIndex\":2," +
                "\"activeGames\":[\"g-1\"],\"prizePools\":[{\"jackpotIndex\":2,\"amount\":9000,\"lastWinnerName\":\"Ann\"}," +
                "{\"jackpotIndex\":0,\"amount\":100},{\"jackpotIndex\":1,\"amount\":500}]}]}");
            var service = await SignIn();

            var jackpot = Assert.Single((await service.GetJackpotInfo("QUEST_JP")).Jackpots);

            Assert.Equal("j-1", jackpot.JackpotInstanceId);
            Assert.Equal(new[] { "g-1" }, jackpot.ActiveMiniGames);
            Assert.Equal(new[] { 100d, 500d, 9000d }, jackpot.PrizePools.Select(p => p.Amount));
            Assert.Equal("Ann", jackpot.PrizePools[2].LastWinnerName);
        }

        [Fact]
        public async Task AnInvalidJackpotInfoGivesTheEmptyModel()
        {
            // A negative pool amount makes the response invalid as a whole, and the service then
            // returns the shared Empty instance itself, which Assert.Same checks.
            _server.Store("communal_jackpot/QUEST_JP/info", "{\"jackpots\":[{\"jackpotInstanceId\":\"j-1\",\"prizePools\":[{\"jackpotIndex\":0,\"amount\":-5}]}]}");
            var service = await SignIn();

            Assert.Same(CommunalJackpotInfoModel.Empty, await service.GetJackpotInfo("QUEST_JP"));
        }

        [Fact]
        public async Task AWheelsWedgesAreTypedByTheirBundlesFirstSku()
        {
            // Each bundle has one SKU unit; the assertions below expect the wedge type to follow
            // that unit's skuId, with the gems unit's data.amount of 25 becoming the reward
            // amount.
            _server.Store("bundles", "[" +
                "{\"id\":\"heat\",\"skuUnits\":[{\"id\":\"u-1\",\"skuId\":\"146\",\"multiplier\":1,\"data\":{\"boardId\":\"pachinko-heat\"}}]}," +
                "{\"id\":\"gems\",\"skuUnits\":[{\"id\":\"u-2\",\"skuId\":\"37\",\"multiplier\":1,\"data\":{\"amount\":25}}]}," +
                "{\"id\":\"cards\",\"skuUnits\":[{\"id\":\"u-3\",\"skuId\":\"43\",\"multiplier\":1,\"data\":{\"packageId\":\"p-1\"}}]}]");
            // Circles and wedges are listed out of id order, and the bundle type appears in both
            // cases. GetWedgeType(circle, wedge) therefore goes by ids and matches the type
            // regardless of case: circle 1, wedge 1 has the lowercase bundle and still gives Gems.
            // An unrecognised type gives Unknown. The JACKPOT wedge with jackpotIndex 1 makes the
            // wheel's jackpot type MajorJackpot.
            _server.Store("communal_jackpot/game/g-1", "{\"assetId\":\"a-1\",\"circles\":[" +
                "{\"circleId\":1,\"wedges\":[{\"id\":1,\"type\":\"bundle\",\"bundleId\":\"gems\"},{\"id\":0,\"type\":\"BUNDLE\",\"bundleId\":\"heat\"}]}," +
                "{\"circleId\":0,\"wedges\":[{\"id\":0,\"type\":\"COINS\",\"winAmount\":700},{\"id\":1,\"type\":\"BUNDLE\",\"bundleId\":\"cards\"}]}," +
                "{\"circleId\":2,\"wedges\":[{\"id\":0,\"type\":\"ARROW\"}]}," +
                "{\"circleId\":3,\"wedges\":[{\"id\":0,\"type\":\"JACKPOT\",\"jackpotIndex\":1},{\"id\":1,\"type\":\"whatever\"}]}]}");
            var service = await SignIn();

            var wheel = await service.GetMiniGameInfo("g-1");

            Assert.Equal("a-1", wheel.AssetId);
            Assert.Equal((CommunalJackpotWedgeType.Coins, 700d), (wheel.GetWedgeType(0, 0), wheel.GetRewardAmount(0, 0)));
            Assert.Equal(CommunalJackpotWedgeType.Cards, wheel.GetWedgeType(0, 1));
            Assert.Equal(CommunalJackpotWedgeType.BallinkoHeat, wheel.GetWedgeType(1, 0));
            Assert.Equal((CommunalJackpotWedgeType.Gems, 25d), (wheel.GetWedgeType(1, 1), wheel.GetRewardAmount(1, 1)));
            Assert.Equal(CommunalJackpotWedgeType.MajorJackpot, wheel.GetWheelJackpotType());
            Assert.Equal(CommunalJackpotWedgeType.Unknown, wheel.GetWedgeType(3, 1));
            // All three bundles are fetched in one request, with ids in the order they appear in
            // the response: circle 1 lists gems and heat, then circle 0 lists cards.
            Assert.Contains("bundleIds=gems,heat,cards", Uri.UnescapeDataString(Assert.Single(_server.RequestsTo("bundles")).Query));
        }

        [Fact]
        public async Task PlayingTheWheelGivesTheWinAndItsRewards()
        {
            // The coins amount comes from the reward with skuId 0 (1200) and the board reward from
            // skuId 146's boardId, as GetCoinsAmount and GetBallinkoReward are asserted below.
            _server.Store("communal_jackpot/game/g-1/play", "{\"prizePools\":[{\"jackpotIndex\":0,\"amount\":50}]," +
                "\"circles\":[{\"circleId\":3,\"wedgeId\":0,\"win\":true}]," +
                "\"rewardResponses\":[{\"skuId\":146,\"skuData\":{\"boardId\":\"board-9\"}},{\"skuId\":0,\"skuData\":{\"amount\":1200}}]}");
            var service = await SignIn();

            var result = await service.PlayMiniGame("g-1");

            // Exactly one request reaches the play endpoint, and it is a POST.
            Assert.Equal("POST", Assert.Single(_server.RequestsTo("communal_jackpot/game/g-1/play")).Method);
            Assert.Equal((3, 0, true), (result.Circles[0].CircleId, result.Circles[0].WedgeId, result.Circles[0].Win));
            Assert.Equal((1200d, "board-9"), (result.GetCoinsAmount, result.GetBallinkoReward));
            Assert.Equal(50d, Assert.Single(result.PrizePools).Amount);
        }

        [Fact]
        public async Task PushedPoolsAndReadyGamesAreRaised()
        {
            var service = await SignIn();
            CommunalJackpotInfoModel pools = null;
            string readyGame = null;
            // Handlers are attached before anything is pushed, so neither message arrives
            // unobserved.
            service.PrizePoolsUpdatedAction += info => pools = info;
            service.MiniGameAvailableAction += id => readyGame = id;

            // Messages on the messaging channel are routed by their type. A communal.prizePool
            // payload is raised as a CommunalJackpotInfoModel, and a communal.gameReady payload
            // raises its gameId.
            _server.Push("messaging", "{\"id\":\"m1\",\"type\":\"communal.prizePool\",\"payload\":{\"jackpots\":[{\"jackpotInstanceId\":\"j-1\"," +
                "\"prizePools\":[{\"jackpotIndex\":0,\"amount\":321}]}]}}");
            _server.Push("messaging", "{\"id\":\"m2\",\"type\":\"communal.gameReady\",\"payload\":{\"gameId\":\"g-7\"}}");

            // Pushed messages are handled asynchronously, so the test polls until both handlers
            // have fired instead of asserting right after Push.
            FeatureLogin.WaitUntil(() => pools != null && readyGame != null);
            Assert.Equal(321d, pools.Jackpots[0].PrizePools[0].Amount);
            Assert.Equal("g-7", readyGame);
        }

        public void Dispose()
        {
            // Disposed through the host, as the app's other work is run, and skipped when the test
            // never signed in.
            if (_session != null)
                _app.Host.Run(() => _session.Dispose());
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
        }
    }
}
