/*
 * Drives the level rush feature end to end against a local game server object. Each test signs in
 * through `FeatureLogin` and marks the lobby ready. It then pushes messages on the server's
 * "messaging" channel and polls the current screen until the expected popup appears. The tests
 * assert on on-screen text, bus events and the requests the server recorded. The constructor wires
 * the server's base URL and a temp content root into settings before the app starts. Dispose tears
 * down the session, app and server in that order.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.Contracts.Session;
using BRITEVEX.LevelRush.View;
using BRITEVEX.Segmentation.API;
using BRITEVEX.UserBonuses.API.Model.UserBonuses;
using EventBus;
using EventBus.Extensions;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Server;
using SF.Common.View;
using SF.Common.View.Communication;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125's level rush in the started program, started by its feature starter in the signed-in session of a player in
    /// the level rush segment: the challenge pushed by the server shown in its info popup once the lobby is ready, its
    /// success pushed and shown, the level-up bonus it granted collected; a challenge whose time has run out (by the
    /// service too) shown as lost.
    /// </summary>
    [Collection("App")]
    public sealed class LevelRushTests : IDisposable
    {
        private readonly string _root = Path.Combine(Path.GetTempPath(), "level-rush-tests-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// The server starts in a field initializer, which runs before the constructor body, so
        /// `BaseUrl` is ready when the constructor reads it.
        /// </summary>
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        /// <summary>
        /// Only `EnterTheLobby` sets this. It stays null if a test fails before signing in, which
        /// is why Dispose checks it.
        /// </summary>
        private ILifetimeScope _session;

        public LevelRushTests()
        {
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
        }

        /// <summary>
        /// This yields null whenever the current context is not a `ViewContext`, and `Find` then
        /// searches nothing.
        /// </summary>
        private ContainerNode Screen => _app.Resolve<IObservableViewContext>().ViewContext is ViewContext context ? context.View : null;

        /// <summary>
        /// The search runs inside `Host.Run`. A null id matches by type alone.
        /// </summary>
        private T Find<T>(string id = null) where T : AbstractNode => _app.Host.Run(() => FeatureLogin.Find<T>(Screen, id));

        /// <summary>
        /// `timeLeftSec` is concatenated in, so `Challenge(3600)` gives "timeLeftSec":3600. Level 6
        /// is the finish level, and its `coinsBucketMultiplier` entry is the anchor the pachinko
        /// test replaces.
        /// </summary>
        private static string Challenge(double timeLeftSec) =>
            "{\"id\":\"c-1\",\"startLevel\":4,\"finishLevel\":6,\"timeLeftSec\":" + timeLeftSec + ",\"levelRewards\":[" +
            "{\"level\":5,\"rewards\":[{\"skuId\":0,\"data\":{\"mode\":\"fixed\"}}]}," +
            "{\"level\":6,\"rewards\":[{\"skuId\":0,\"data\":{\"mode\":\"fixed\",\"coinsBucketMultiplier\":2}}]}]}";

        /// <summary>Signs in a player in the level rush segment, whose lobby is ready and shows the challenge's top panel indication.</summary>
        private async Task EnterTheLobby(params GameFeature[] features)
        {
            // `LevelRush` is always first, and any features passed in are added to it.
            _session = await FeatureLogin.LogIn(_app, _server, LoginMode.Standalone, features.Prepend(GameFeature.LevelRush).ToArray());
            var bus = _session.Resolve<IEventBusService>();
            _app.Host.Run(() => bus.Publish("LevelRushTopic", "LevelRushPanelIndicationReady", true));
        }

        [Fact]
        public async Task AStartedChallengeIsShownAndItsSuccessCollectsTheLevelUpBonus()
        {
            // The bonus's `levelUpChallengeId` "c-1" matches the id in `Challenge`, which ties the
            // bonus to this challenge.
            _server.Store("user_bonuses", "{\"bonuses\":[{\"bonusId\":\"lu-1\",\"bonusType\":\"LevelUp\",\"bonusInfo\":{\"levelUpChallengeId\":\"c-1\"}}]}");
            _server.Store("user_bonuses/lu-1/collect", "{\"skuUnitResults\":[{\"skuUnit\":{\"skuId\":\"Coins\",\"skuData\":{\"amount\":9000}}}]}");
            await EnterTheLobby();
            CollectUserBonusResponse collected = null;
            // The test subscribes before any push so it can't miss the event. `using` drops the
            // subscription when the test ends.
            using var subscription = _session.Resolve<IEventBusService>().Subscribe<CollectUserBonusResponse>("LevelRushTopic", "LevelRushBonusCollectedEvent", r => collected = r);

            _server.Push("messaging", "{\"id\":\"m1\",\"type\":\"levelRush.started\",\"payload\":" + Challenge(3600) + "}");
            FeatureLogin.WaitUntil(() => Find<LevelRushPopup>() != null);

            _server.Push("messaging", "{\"id\":\"m2\",\"type\":\"levelRush.succeed\",\"payload\":{\"levelUpChallengeId\":\"c-1\",\"rewards\":[{\"skuId\":0,\"data\":{\"mode\":\"fixed\"}}]}}");
            FeatureLogin.WaitUntil(() => Find<LevelRushSuccessPopup>() != null);
            // The info popup is closed once the result popup is shown.
            FeatureLogin.WaitUntil(() => Find<LevelRushPopup>() == null);
            _app.Host.Run(() => Find<LevelRushSuccessPopup>()._btnPlay.Tap());

            FeatureLogin.WaitUntil(() => collected != null);
            Assert.Equal("lu-1", collected.BonusId);
            // The collect request must carry `bonusType=LevelUp` in its body.
            Assert.Contains("bonusType=LevelUp", _server.RequestsTo("user_bonuses/lu-1/collect").Single().Body);
        }

        [Fact]
        public async Task AChallengeWhoseTimeRanOutIsShownAsLost()
        {
            // The service's stored copy has no time left, while the pushed copy has one second.
            // Either way the challenge should end as lost.
            _server.Store("level_rush/challenge", Challenge(0));
            await EnterTheLobby();

            _server.Push("messaging", "{\"id\":\"m1\",\"type\":\"levelRush.started\",\"payload\":" + Challenge(1) + "}");

            // This waits up to 8000 ms, longer than the default, to allow for the challenge's time
            // running out.
            FeatureLogin.WaitUntil(() => Find<LevelRushFailPopup>() != null, 8000);
            // The service's challenge endpoint must have been asked exactly once.
            Assert.Single(_server.RequestsTo("level_rush/challenge"));
            FeatureLogin.WaitUntil(() => Find<LevelRushPopup>() == null);
        }

        [Fact]
        public async Task TheInfoPopupsGoalStarPlaysTheLevelRushInfoVideo()
        {
            var videoUrl = _server.BaseUrl.TrimEnd('/') + "/cdn/level-rush.mp4";
            _server.Store("cdn/level-rush.mp4", "MP4");
            // The asset with id 31 points `infoVideoUrl` at the video stored on the same server.
            _server.Store("assets", "[{\"id\":\"31\",\"data\":[{\"name\":\"infoVideoUrl\",\"type\":4,\"data\":\"" + videoUrl + "\"}]}]");
            await EnterTheLobby();

            _server.Push("messaging", "{\"id\":\"m1\",\"type\":\"levelRush.started\",\"payload\":" + Challenge(3600) + "}");
            FeatureLogin.WaitUntil(() => Find<LevelRushPopup>() != null);
            var goal = Find<LevelRushPopup>().StarWithTooltip;
            _app.Host.Run(() => FeatureLogin.Find<ButtonNode>(goal, "btnTooltipsInfo").Tap());

            FeatureLogin.WaitUntil(() => Find<ContainerNode>("InAppVideoPopup") != null);
            // The single assets request must name id 31 in its query.
            Assert.Contains("31", Assert.Single(_server.RequestsTo("assets")).Query);
        }

        /// <summary>A finish level that gives a pachinko board (hero game sku): with the pachinko hero game segment on, the
        /// board's possible coins are asked of the pachinko feature and shown in the reward star's tooltip.</summary>
        [Fact]
        public async Task TheRewardStarShowsTheCoinsItsPachinkoBoardMayWin()
        {
            // The two possible rewards are 25000 and 5000, and the tooltip is expected to show
            // their sum, "30,000".
            _server.Store("pachinko/preview", "{\"boardId\":\"b-2\",\"balls\":[],\"buckets\":[],\"pins\":[]," +
                "\"possibleRewards\":[{\"skuId\":0,\"data\":{\"amount\":25000}},{\"skuId\":0,\"data\":{\"amount\":5000}}]}");
            await EnterTheLobby(GameFeature.PachinkoHeroGame, GameFeature.Pachinko, GameFeature.PachinkoEnabled);

            // The replace appends a sku 200002 reward with board "b-2" to the level 6 (finish
            // level) rewards.
            _server.Push("messaging", "{\"id\":\"m1\",\"type\":\"levelRush.started\",\"payload\":" +
                Challenge(3600).Replace("\"coinsBucketMultiplier\":2}}", "\"coinsBucketMultiplier\":2}},{\"skuId\":200002,\"data\":{\"boardId\":\"b-2\"}}") + "}");

            // `?.` keeps the poll null-safe while the popup isn't shown yet.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<LevelRushPopup>(Screen)?.StarWithTooltip) != null);
            Assert.Equal("30,000", _app.Host.Run(() => Find<LevelRushPopup>().StarWithTooltip._txtPrize.TextLineRenderer.Text));
            Assert.Contains("\"boardId\":\"b-2\"", Assert.Single(_server.RequestsTo("pachinko/preview")).Body);
        }

        public void Dispose()
        {
            if (_session != null)
                _app.Host.Run(() => _session.Dispose());
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            Directory.Delete(_root, true);
        }
    }
}
