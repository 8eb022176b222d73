/*
 * Checks the mini-game service API resolved from a logged-in session. The test queues the server's
 * answers and calls the four API methods in order. It then checks the parsed results and the
 * method, query and body of the requests the server recorded on the game paths.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.MiniGameService.API;
using Server;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125's mini-game service client in the signed-in program: a type's games listed, one previewed, then played at
    /// random and with a picked item, each call to the server stand-in's client/game paths with the player's session.
    /// </summary>
    [Collection("App")]
    public sealed class MiniGameServiceTests : IDisposable
    {
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;

        public MiniGameServiceTests()
        {
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            // The constructor blocks on the login, so each test starts with a session scope from
            // which the API is resolved.
            _session = FeatureLogin.LogIn(_app, _server).GetAwaiter().GetResult();
        }

        [Fact]
        public async Task ListsPreviewsAndPlaysATypesGames()
        {
            _server.Store("client/game/wheel", "{\"games\":[{\"gameId\":\"g1\",\"type\":\"wheel\"},{\"gameId\":\"g2\",\"type\":\"wheel\"}]}");
            // Two answers are queued for g1 in call order, the preview's and then the random
            // play's; the recorded methods below show the preview as a GET and the random play as
            // a POST.
            _server.Enqueue("client/game/wheel/g1", 200, "{\"gameId\":\"g1\",\"info\":{\"level\":3,\"duration\":60000},\"wedges\":[{\"wedgeId\":4,\"rewards\":[{\"type\":\"coins\"}]}]}");
            _server.Enqueue("client/game/wheel/g1", 200, "{\"wedgeId\":4,\"rewards\":[{\"type\":\"coins\"}]}");
            // The manual play of item 2 goes to the item's own path, g1/2.
            _server.Store("client/game/wheel/g1/2", "{\"wedgeId\":2,\"rewards\":[]}");
            var api = _session.Resolve<IMiniGameServiceApi>();

            var games = await api.GetMiniGameInfos("wheel");
            var preview = await api.GetGamePreview("wheel", "g1");
            var random = await api.PlayRandomGame("wheel", "g1");
            var picked = await api.PlayManualGame("wheel", "g1", 2);

            Assert.Equal(new[] { "g1", "g2" }, games.games.Select(g => g.gameId));
            Assert.Equal(("g1", 3, 60000L, 4), (preview.gameId, preview.info.level, preview.info.duration, preview.wedges.Single().wedgeId));
            Assert.Equal(("coins", 2), (random.rewards.Single().type, picked.wedgeId));
            var calls = _server.RequestsTo("client/game/wheel/g1");
            Assert.Equal(new[] { "GET", "POST" }, calls.Select(c => c.Method));
            // The user id travels in the GET's query, the session id in the POST's body.
            Assert.Contains("user_id=7", calls[0].Query);
            Assert.Contains("session_id=s-1", calls[1].Body);
            Assert.Equal("POST", _server.RequestsTo("client/game/wheel/g1/2").Single().Method);
        }

        public void Dispose()
        {
            // The session is disposed on the game thread before the app.
            _app.Host.Run(() => _session.Dispose());
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
        }
    }
}
