using System;
using System.IO;
using Autofac;
using BRITEVEX.Recovery.Api.EventBusParams;
using BRITEVEX.Segmentation.API;
using BRITEVEX.WhammyMinigame.Game.MainScreen.View;
using BRITEVEX.WhammyMinigame.Game.RewardScreen.View;
using EventBus;
using EventBus.Extensions;
using Server;
using SF.Common.View.Communication;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125's whammy spin mini-game in the signed-in program: a game the server's notice pushes is queued and launched
    /// over the bus, and the launched game asks the bonus game service for its board; its spin is started and stopped,
    /// and the won item's reward shown and collected.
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
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
        }

        [Fact]
        public void AGamePushedByTheServerIsLaunchedAndLoadsItsBoard()
        {
            _server.Store("bonusgame/game/wg-1", "{\"info\":{},\"items\":[],\"combinations\":[]}");
            _session = FeatureLogin.LogIn(_app, _server, GameFeatureString.WhammyMinigame).GetAwaiter().GetResult();

            PushUntil("wg-1", () => _server.RequestsTo("bonusgame/game/wg-1").Count > 0);
            Assert.Empty(_server.RequestsTo("bonusgame/game/og-1"));
        }

        [Fact]
        public void TheSpinStoppedByThePlayerEndsOnTheServersItemWhoseRewardIsShownAndCollected()
        {
            // Two items: item 0 pays 100 coins, item 1 (the server's pick) 500.
            const string combinations = "\"combinations\":[{\"combinationId\":1,\"features\":[{\"id\":1}],\"rewards\":[{\"type\":\"COINS\",\"value\":100}]}," +
                "{\"combinationId\":2,\"features\":[{\"id\":2}],\"rewards\":[{\"type\":\"COINS\",\"value\":500}]}]";
            _server.Store("bonusgame/game/wg-3", "{\"info\":{\"simpleValues\":{\"assetId\":\"whammy\"}},\"items\":[{\"itemId\":0,\"info\":{\"feature\":1}},{\"itemId\":1,\"info\":{\"feature\":2}}]," + combinations + "}");
            _server.Store("bonusgame/game/wg-3/0", "{\"selectedItems\":[{\"itemId\":1,\"info\":{\"feature\":2,\"selected\":true}}]," + combinations + "}");
            _server.Store("bonusgame/game/wg-3/1000", "{\"selectedItems\":[{\"itemId\":1,\"info\":{\"feature\":2,\"selected\":true}}]," + combinations + "}");
            _session = FeatureLogin.LogIn(_app, _server, GameFeatureString.WhammyMinigame).GetAwaiter().GetResult();
            var root = _app.Host.Run(() => _app.Resolve<IObservableViewContext>().ViewContext.View);
            WhammyMinigameMainScreenView screen = null;
            PushUntil("wg-3", () => (screen = _app.Host.Run(() => FeatureLogin.Find<WhammyMinigameMainScreenView>(root))) != null);

            // Spin: the server's answer starts the run of the lights; stop ends it.
            var running = false;
            _app.Host.Run(() => screen._buttonState.StateMachine.EventPosted += e => running |= e.Name == "spinToStart");
            _app.Host.Run(() => screen._spinBtn.Tap());
            FeatureLogin.WaitUntil(() => running);
            _app.Host.Run(() => screen._stopBtn.Tap());

            WhammyMinigameRewardScreenView reward = null;
            FeatureLogin.WaitUntil(() => (reward = _app.Host.Run(() => FeatureLogin.Find<WhammyMinigameRewardScreenView>(root))) != null);
            Assert.Equal(1, _app.Host.Run(() => FeatureLogin.Find<WhammyMinigameMainScreenItemView>(reward._itemHolder).Id));
            // The stop is sent as the reward screen opens, and not awaited by it.
            FeatureLogin.WaitUntil(() => _server.RequestsTo("bonusgame/game/wg-3/1000").Count > 0);
            Assert.Single(_server.RequestsTo("bonusgame/game/wg-3/1000"));

            _app.Host.Run(() => reward._collectBtn.Tap());
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<WhammyMinigameMainScreenView>(root)) == null);
            Assert.Null(_app.Host.Run(() => FeatureLogin.Find<WhammyMinigameRewardScreenView>(root)));
        }

        /// <summary>The server's notices of a game are pushed until the game's listener (subscribed by the feature's start)
        /// has taken one and the condition holds; a notice of another game type is not this game's.</summary>
        private void PushUntil(string gameId, Func<bool> condition)
        {
            var pushes = 0;
            FeatureLogin.WaitUntil(() =>
            {
                if (pushes++ % 20 == 0)
                {
                    _server.Push("messaging", "{\"id\":\"o" + pushes + "\",\"type\":\"external-games.Whammy.created\",\"payload\":{\"gameType\":\"Other\",\"gameUid\":\"og-1\"}}");
                    _server.Push("messaging", "{\"id\":\"w" + pushes + "\",\"type\":\"external-games.Whammy.created\",\"payload\":{\"gameType\":\"Whammy\",\"gameUid\":\"" + gameId + "\"}}");
                }
                return condition();
            }, 20000);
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
                    _app.Host.Run(() => bus.Publish("BRITEVEX.Recovery", "PublishRecoverableTypes", new RecoverableTypesParams { RecoverableTypes = { "Whammy" } }));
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
