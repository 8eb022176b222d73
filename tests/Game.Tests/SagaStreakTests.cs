using System;
using System.IO;
using Autofac;
using BRITEVEX.Segmentation.API;
using DynamicConfig;
using Server;
using SF.Common.GameState;
using SF.Common.View;
using SF.Common.View.Communication;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125's saga for a player whose features have the islands-only saga: an island's star streak comes from the dash
    /// points service: its reached rewards are collected once the island has scrolled into place, and its top progressive
    /// milestone reached lets the island's jackpot step be collected.
    /// </summary>
    [Collection("App")]
    public sealed class SagaStreakTests : IDisposable
    {
        private readonly string _root = Path.Combine(Path.GetTempPath(), "saga-streak-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;

        public SagaStreakTests()
        {
            FeatureLogin.WritePlaceholderScenes(_root, "BRITEVEX.Saga", "BRITEVEX.SkuHandler");
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            _app.Resolve<DynamicConfigStore>().Set("stage_data:saga_service_path", _server.BaseUrl + "saga/");
            _session = FeatureLogin.LogIn(_app, _server, GameFeatureString.Saga, GameFeatureString.SagaOnlyIslands).GetAwaiter().GetResult();
            _app.Host.Run(() => _app.Resolve<ObservableViewContext>().ViewContextApplicationState = ApplicationState.Lobby);
        }

        [Fact]
        public void AReachedStreakRewardOfTheIslandIsCollectedAndShown()
        {
            // The island's streak has 5 stars: its 3-star reward is reached and not collected yet.
            _server.Store("challenges_points/saga/state", "{\"points\":5,\"ttl\":3600000,\"purchased\":false,\"assetId\":\"a-1\",\"rewards\":[" +
                "{\"points\":3,\"bundle\":\"b-1\",\"type\":\"Free\",\"collected\":false,\"reward\":\"r-1\"}]}");
            _server.Store("bundles", "[{\"id\":\"b-1\",\"name\":\"Coins\",\"skuUnits\":[{\"id\":\"u-1\",\"skuId\":\"0\",\"multiplier\":1,\"data\":{\"amount\":5000}}]}]");
            _server.Store("collect", "{\"rewardResults\":[{\"skuId\":\"0\",\"statusCode\":0,\"data\":{\"amount\":5000}}]}");

            SagaTests.OpenIsland(_app, _server, "Locked");

            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<BRITEVEX.Saga.View.Popup.SagaStreakCollectRewardPopup>(
                _app.Resolve<IObservableMachineViewContext>().ViewContext.View)) != null);
            Assert.Contains("rewardId=r-1", Assert.Single(_server.RequestsTo("collect")).Query);
            Assert.Contains("subFeature=i1", _server.RequestsTo("challenges_points/saga/state")[0].Query);
        }

        [Fact]
        public void AnOpenJackpotStepWhoseTopMilestoneTheStreakReachedIsCollected()
        {
            _server.Store("challenges_points/saga/state", "{\"points\":5,\"ttl\":3600000,\"purchased\":false,\"assetId\":\"a-1\",\"rewards\":[" +
                "{\"points\":3,\"bundle\":\"b-1\",\"type\":\"Progressive\",\"collected\":false,\"reward\":\"j-1\"}]}");
            _server.Store("bundles", "[{\"id\":\"b-1\",\"name\":\"Jackpot\",\"skuUnits\":[{\"id\":\"u-1\",\"skuId\":\"200060\",\"multiplier\":1," +
                "\"data\":{\"subSkuId\":\"200060-grand-1\"}}]}]");
            _server.Store("saga/world/w1/island/i1/prize/s2/collect", "{\"rewardResults\":[]}");
            var island = SagaTests.OpenIsland(_app, _server, "Open", "DASH_PRIZE");

            _app.Host.Run(() => FeatureLogin.Find<BRITEVEX.Saga.View.Island.SagaIslandJackpotView>(island)._btnJackpot.Tap());

            FeatureLogin.WaitUntil(() => _server.RequestsTo("saga/world/w1/island/i1/prize/s2/collect").Count == 1);
        }

        public void Dispose()
        {
            _app.Host.Run(() => _session.Dispose());
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            try { Directory.Delete(_root, true); } catch (IOException) { }
        }
    }
}
