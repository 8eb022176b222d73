using System;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.Contracts.Segments;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.Segmentation.API;
using Server;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 131's feature unlock levels in the signed-in program: the table loaded from the level-up service (the server
    /// stand-in) on "BRITEVEX.UnlockFeature"/"InitUnlockFeaturesData", and what the unlock checker then answers.
    /// </summary>
    [Collection("App")]
    public sealed class UnlockFeatureTests : IDisposable
    {
        private const string Topic = "BRITEVEX.UnlockFeature";

        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;

        public UnlockFeatureTests()
        {
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            _session = FeatureLogin.LogIn(_app, _server).GetAwaiter().GetResult();
        }

        public void Dispose()
        {
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
        }

        [Fact]
        public async Task LoadsTheUnlockTableAndAnswersByThePlayersLevel()
        {
            // The player (the level stand-in) is at level 1.
            _server.Store("level_up/features", "[{\"featureId\":" + (int)GameFeature.Competitions + ",\"featureName\":\"competitions\",\"unlockLevelId\":5}," +
                                      "{\"featureId\":" + (int)GameFeature.PiggyBank + ",\"featureName\":\"piggy\",\"unlockLevelId\":1}," +
                                      "{\"featureId\":999999,\"featureName\":\"unknown to the client\",\"unlockLevelId\":2}]");

            await _session.Resolve<GenericCommandProxy>().Execute(Topic, "InitUnlockFeaturesData", null);

            var request = Assert.Single(_server.RequestsTo("level_up/features"));
            Assert.Contains("user_id=7", request.Body + request.Query);
            var checker = _session.Resolve<IUnlockFeatureChecker>();
            Assert.False(checker.IsFeatureUnlock(GameFeature.Competitions));
            Assert.True(checker.IsFeatureUnlock(GameFeature.PiggyBank));
            Assert.Equal(5, checker.GetUnlockLevel(GameFeature.Competitions));
            Assert.Equal(GameFeature.Competitions, checker.GetUnlockFeatureToShow(5));
            // The feature already reached at the load counts as shown.
            Assert.Equal(GameFeature.Unknown, checker.GetUnlockFeatureToShow(1));
        }

        [Fact]
        public void WhenTheTableCannotBeLoadedEveryFeatureIsUnlocked()
        {
            // Nothing stored: the service answers 404 and the command gives no reply.
            _ = _session.Resolve<GenericCommandProxy>().Execute(Topic, "InitUnlockFeaturesData", null);

            FeatureLogin.WaitUntil(() => _server.RequestsTo("level_up/features").Count == 1);
            _app.Host.Idle(100);
            var checker = _session.Resolve<IUnlockFeatureChecker>();
            Assert.True(checker.IsFeatureUnlock(GameFeature.Competitions));
            Assert.Equal(GameFeature.Unknown, checker.GetUnlockFeatureToShow(5));
        }
    }
}
