using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autofac;
using BonusGame.Api.Model.Dto;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.PickBonus.Registration;
using EventBus;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Server;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125's pick-items bonus (coins or pirates) in the signed-in program: started by its type through the bonus game
    /// host as a machine's feature starts it, played by tapping its items with the bonus game service's answers, and
    /// ended with the service's total win handed on.
    /// </summary>
    [Collection("App")]
    public sealed class PickBonusTests : IDisposable
    {
        private readonly string _root = Path.Combine(Path.GetTempPath(), "pickbonus-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;
        private readonly List<string> _ended = new List<string>();
        private readonly List<BonusGameWinDataDto> _prizes = new List<BonusGameWinDataDto>();
        private readonly List<IDisposable> _subscriptions = new List<IDisposable>();

        public PickBonusTests()
        {
            // The board: twenty items below the scene's root, found by walking it.
            var scene = Path.Combine(_root, PickBonusModule.ResourcePath);
            Directory.CreateDirectory(Path.GetDirectoryName(scene));
            File.WriteAllText(scene, string.Join("\n", Enumerable.Range(0, 20).Select(i => $"root/item_{i}")));
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start(dynamicConfig: new Dictionary<string, object> { ["external_game:default_download_timeout_sec"] = 10 });
            _session = FeatureLogin.LogIn(_app, _server).GetAwaiter().GetResult();
            var bus = _session.Resolve<IEventBusService>();
            _subscriptions.Add(bus.Subscribe<BonusGameData>("BRITEVEX.BonusGame", "BonusGameEnded", d => _ended.Add(d.Type)));
            _subscriptions.Add(bus.Subscribe<object>("BRITEVEX.BonusGame", "BonusGameFinishedWithPrize", p => _prizes.Add((BonusGameWinDataDto)p)));
        }

        [Fact]
        public void PiratesAndCoinsArePickedUntilTheServerEndsTheGameAndItsTotalWinIsPaid()
        {
            // Feature 5 pays twice the seed (50); the first pick finds a silver pirate (feature 17), the second the coins.
            const string combinations = "[{\"combinationId\":0,\"features\":[{\"id\":5}],\"rewards\":[{\"type\":\"COINS_MULTIPLIER\",\"value\":2}]}]";
            string Item(int id, int feature) => $"{{\"itemId\":{id},\"info\":{{\"selected\":true,\"feature\":{feature}}}}}";
            var board = string.Join(",", Enumerable.Range(0, 20).Select(i => $"{{\"itemId\":{i},\"info\":{{\"active\":true,\"feature\":-1}}}}"));
            _server.Store("bonusgame/games/" + PickBonusModule.BonusType, "{\"games\":[{\"gameId\":\"g-1\",\"type\":\"" + PickBonusModule.BonusType + "\",\"info\":{}}]}");
            _server.Store("bonusgame/game/g-1", "{\"info\":{\"seed\":50,\"roundId\":0},\"items\":[" + board + "],\"combinations\":" + combinations + "}");
            _server.Store("bonusgame/game/g-1/3", "{\"gameOver\":false,\"info\":{},\"selectedItems\":[" + Item(3, 17) + "],\"combinations\":" + combinations + "}");
            _server.Store("bonusgame/game/g-1/8", "{\"gameOver\":true,\"info\":{\"totalWin\":400},\"selectedItems\":[" + Item(3, 17) + "," + Item(8, 5) + "],\"combinations\":" + combinations + "}");
            var bus = _session.Resolve<IEventBusService>();
            _app.Host.Run(() => bus.Publish("BRITEVEX.BonusGame", "StartBonusGame", new BonusGameData(string.Empty, 0, PickBonusModule.BonusType, BonusLaunchModes.Mfe)));

            // The welcome popup first, then the picks; the end popup shows the server's total win until closed.
            Tap("btn_close");
            TapItem(3);
            TapItem(8);
            FeatureLogin.WaitUntil(() => _prizes.Count == 1, 30000);
            Assert.Equal(400d, _prizes.Single().WinAmount);
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => View().FindByType<BitmapTextNode>().Any(t => t.Id == "txt_totalWin" && t.Text == "400")), 10000);
            FeatureLogin.WaitUntil(() =>
            {
                _app.Host.Run(() => View().BfSearch<WidgetNode>("btn_close")?.Tap());
                return _ended.Count == 1;
            }, 30000);
        }

        /// <summary>Taps the board's item (as a player does while the game is not yet listening) until the game sends the pick.</summary>
        private void TapItem(int item) => FeatureLogin.WaitUntil(() =>
        {
            _app.Host.Run(() => Item("item_" + item)?.Tap());
            return _server.RequestsTo("bonusgame/game/g-1/" + item).Count > 0;
        }, 10000);

        /// <summary>Taps the named button once it is shown and can be tapped.</summary>
        private void Tap(string id) => FeatureLogin.WaitUntil(() => _app.Host.Run(() =>
        {
            var button = View().BfSearch<WidgetNode>(id);
            if (button == null || button.Disabled)
                return false;
            button.Tap();
            return true;
        }), 10000);

        private WidgetNode Item(string id) => View().BfSearch<ContainerNode>("root")?.BfSearch<WidgetNode>(id);

        private ContainerNode View() => _app.Resolve<SF.Common.View.Communication.IObservableViewContext>().ViewContext.View;

        public void Dispose()
        {
            _subscriptions.ForEach(s => s.Dispose());
            _app.Host.Run(() => _session.Dispose());
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            try { Directory.Delete(_root, true); } catch (IOException) { }
        }
    }
}
