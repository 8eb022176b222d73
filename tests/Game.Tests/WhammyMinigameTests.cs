using System;
using System.IO;
using Autofac;
using BRITEVEX.Recovery.Api.EventBusParams;
using BRITEVEX.Segmentation.API;
using EventBus;
using EventBus.Extensions;
using Server;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125's whammy spin mini-game in the signed-in program: a game the server's notice pushes is queued and launched
    /// over the bus, and the launched game asks the bonus game service for its board.
    /// </summary>
    [Collection("App")]
    public sealed class WhammyMinigameTests : IDisposable
    {
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private ILifetimeScope _session;
        private readonly string _root = Path.Combine(Path.GetTempPath(), "whammy-tests-" + Guid.NewGuid().ToString("N"));

        public WhammyMinigameTests()
        {
            // The game's scenes, blank placeholders.
            foreach (var path in new[] { "Whammy/MainScene/sceneWhammyMainScreen@.object", "Whammy/MainScene/sceneItem.object", "Whammy/Reward/sceneWhammyReward.object" })
            {
                var file = Path.Combine(_root, path);
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                File.WriteAllText(file, "");
            }
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
        }

        [Fact]
        public void AGamePushedByTheServerIsLaunchedAndLoadsItsBoard()
        {
            _server.Store("bonusgame/game/wg-1", "{\"info\":{},\"items\":[],\"combinations\":[]}");
            _session = FeatureLogin.LogIn(_app, _server, GameFeatureString.WhammyMinigame).GetAwaiter().GetResult();

            // The notices are pushed until the game's listener (subscribed by the feature's start) takes one; a notice of
            // another game type is not this game's.
            var pushes = 0;
            FeatureLogin.WaitUntil(() =>
            {
                if (pushes++ % 20 == 0)
                {
                    _server.Push("messaging", "{\"id\":\"o" + pushes + "\",\"type\":\"external-games.Whammy.created\",\"payload\":{\"gameType\":\"Other\",\"gameUid\":\"og-1\"}}");
                    _server.Push("messaging", "{\"id\":\"w" + pushes + "\",\"type\":\"external-games.Whammy.created\",\"payload\":{\"gameType\":\"Whammy\",\"gameUid\":\"wg-1\"}}");
                }
                return _server.RequestsTo("bonusgame/game/wg-1").Count > 0;
            }, 20000);
            Assert.Empty(_server.RequestsTo("bonusgame/game/og-1"));
        }

        [Fact]
        public void AnUnfinishedGameOfTheRecoverableTypesIsReadAndLaunchedOnceTheLobbyIsReady()
        {
            _server.Store("bonusgame/games/Whammy", "{\"games\":[{\"gameId\":\"wg-2\"}]}");
            _server.Store("bonusgame/game/wg-2", "{\"info\":{},\"items\":[],\"combinations\":[]}");
            _session = FeatureLogin.LogIn(_app, _server, GameFeatureString.WhammyMinigame).GetAwaiter().GetResult();
            var bus = _session.Resolve<IEventBusService>();

            // The lobby ready and the recovery's types, as the arena and 125/Recovery publish them, until the feature's
            // start has heard them.
            var tries = 0;
            FeatureLogin.WaitUntil(() =>
            {
                if (tries++ % 20 == 0)
                    _app.Host.Run(() =>
                    {
                        bus.PublishSimple("BRITEVEX.Arena", "ArenaReady");
                        bus.Publish("BRITEVEX.Recovery", "PublishRecoverableTypes", new RecoverableTypesParams { RecoverableTypes = { "Whammy" } });
                    });
                return _server.RequestsTo("bonusgame/game/wg-2").Count > 0;
            }, 20000);
            Assert.NotEmpty(_server.RequestsTo("bonusgame/games/Whammy"));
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
