using System;
using System.IO;
using System.Linq;
using Autofac;
using BRITEVEX.Segmentation.API;
using DynamicConfig;
using Server;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125/Auctions in the started program, started by its feature starter in the signed-in session of a player whom the
    /// segmentation gives the auctions: the root controller's initialization fetches the auction's info from the auctions
    /// service on the server stand-in.
    /// </summary>
    [Collection("App")]
    public sealed class AuctionsTests : IDisposable
    {
        private readonly string _root = Path.Combine(Path.GetTempPath(), "auctions-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private ILifetimeScope _session;

        public AuctionsTests()
        {
            FeatureLogin.WritePlaceholderScenes(_root, "BRITEVEX.Auctions", "BRITEVEX.CommonViews.Popups");
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            _app.Resolve<DynamicConfigStore>().Set("stage_data:auctions_service_path", _server.BaseUrl + "auctions/");
            _app.Resolve<DynamicConfigStore>().Set("stage_data:media_folder_path", _server.BaseUrl + "media/");
        }

        [Fact]
        public void The_started_feature_fetches_the_auction_of_the_signed_in_player()
        {
            _server.Store("auctions/info", "{\"configId\":\"7\",\"status\":\"Collecting\",\"current\":{\"id\":\"vase\",\"assetId\":\"12\",\"rarity\":2," +
                "\"extraMultiplier\":0},\"ttl\":3600000,\"assetId\":\"40\",\"required\":3,\"collected\":1,\"traderLevel\":0}");

            _session = FeatureLogin.LogIn(_app, _server, GameFeatureString.Auctions).GetAwaiter().GetResult();

            FeatureLogin.WaitUntil(() => _server.RequestsTo("auctions/info").Any());
            var request = _server.RequestsTo("auctions/info").First();
            Assert.Contains(_session.Resolve<BRITEVEX.Contracts.Session.IGameSession>().SessionId, request.Query + request.Body);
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
