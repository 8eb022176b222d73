using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autofac;
using BonusGame.Api.Model.Dto;
using BRITEVEX.BonusGame.Common;
using EventBus;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Server;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// More of 125's pick, dice and wheel bonus game configurations in the signed-in program, each started by its type through the bonus game host
    /// (as a machine's feature starts it), shown from the bonus game service's preview, played by tapping its nodes
    /// as a player would with the service's answers to the picks, and ended with its reward handed on.
    /// </summary>
    [Collection("App")]
    public sealed class BonusGamePickConfigurationsTests : IDisposable
    {
        private readonly string _root = Path.Combine(Path.GetTempPath(), "bonuspicks-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;
        private readonly List<string> _ended = new List<string>();
        private readonly List<(string Name, object Data)> _rewards = new List<(string, object)>();
        private readonly List<IDisposable> _subscriptions = new List<IDisposable>();

        /// <summary>The configurations' scenes, written as blank placeholders before the program starts.</summary>
        private static readonly string[] ScenePaths =
        {
            BRITEVEX.BastilleBonus.BonusGameContainer.BastilleBonusConstants.StartPopupResourcePath,
            BRITEVEX.BastilleBonus.BonusGameContainer.BastilleBonusConstants.EndPopupResourcePath,
        };

        /// <summary>Scenes whose items the games find by walking them: the ids below the scene's root, one a line.</summary>
        private static readonly Dictionary<string, string> SceneTrees = new Dictionary<string, string>
        {
            [BRITEVEX.BastilleBonus.BonusGameContainer.BastilleBonusConstants.BonusResourcePath] = "main/item_0\nmain/item_1\nmain/item_2\nmain/item_3\nmain/item_4",
        };


        public BonusGamePickConfigurationsTests()
        {
            foreach (var path in ScenePaths)
            {
                var file = Path.Combine(_root, path);
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                File.WriteAllText(file, "");
            }
            foreach (var scene in SceneTrees)
            {
                var file = Path.Combine(_root, scene.Key);
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                File.WriteAllText(file, scene.Value);
            }
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start(dynamicConfig: new Dictionary<string, object> { ["external_game:default_download_timeout_sec"] = 10 });
            _session = FeatureLogin.LogIn(_app, _server).GetAwaiter().GetResult();
            var bus = _session.Resolve<IEventBusService>();
            _subscriptions.Add(bus.Subscribe<BonusGameData>("BRITEVEX.BonusGame", "BonusGameEnded", d => _ended.Add(d.Type)));
            foreach (var reward in new[] { "BonusGameFreeSpinsGiven", "BonusGameGameFieldPickGiven", "BonusGameRespinsGiven", "SecondCurrencyUpdated", "BonusGameFinishedWithPrize", "BonusGameInfo" })
                _subscriptions.Add(bus.Subscribe<object>("BRITEVEX.BonusGame", reward, r => _rewards.Add((reward, r))));
        }

        [Fact]
        public void BastilleTilePickPaysTheAverageBetTimesTheCompletedCombinationsMultiplier()
        {
            // Three combinations paying x2, x4 and x8 the average bet (100); the pick completes the second.
            string Combinations(int complete) => string.Join(",", new[] { 2, 4, 8 }.Select((m, i) => $"{{\"combinationId\":{i},\"complete\":{(i == complete).ToString().ToLowerInvariant()}," +
                $"\"features\":[{{\"id\":{i},\"matched\":{(i == complete).ToString().ToLowerInvariant()}}}],\"rewards\":[{{\"type\":\"COINS_MULTIPLIER\",\"value\":{m}}}]}}"));
            string Items(int selected) => string.Join(",", Enumerable.Range(0, 5).Select(i =>
                $"{{\"itemId\":{i},\"info\":{{\"selected\":{(i == selected).ToString().ToLowerInvariant()},\"feature\":{i % 3}}}}}"));
            Start("Bastille", "{\"info\":{\"seed\":100},\"items\":[" + Items(-1) + "],\"combinations\":[" + Combinations(-1) + "]}",
                (1, "{\"gameOver\":true,\"info\":{},\"selectedItems\":[" + Items(1) + "],\"combinations\":[" + Combinations(1) + "]}"));

            FeatureLogin.WaitUntil(() =>
            {
                _app.Host.Run(() => Lobby().BfSearch<WidgetNode>("btn_start")?.Tap());
                _app.Host.Run(() => Lobby().BfSearch<ContainerNode>("main")?.BfSearch<WidgetNode>("item_1")?.Tap());
                return _server.RequestsTo("bonusgame/game/g-1/1").Count > 0;
            }, 10000);
            FeatureLogin.WaitUntil(() =>
            {
                _app.Host.Run(() => Lobby().BfSearch<WidgetNode>("btn_backToGame")?.Tap());
                return _ended.Count == 1;
            }, 30000);
            var prize = (BonusGameWinDataDto)_rewards.Single(r => r.Name == "BonusGameFinishedWithPrize").Data;
            Assert.Equal(400d, prize.WinAmount);
        }

        /// <summary>A wheel's sectors as the service's combinations: sector i pays prize(i).</summary>
        private static string Sectors(int count, Func<int, int> prize) => string.Join(",", Enumerable.Range(0, count).Select(i =>
            $"{{\"combinationId\":{i},\"features\":[],\"info\":{{}},\"rewards\":[{{\"type\":\"COINS\",\"info\":{{\"amount\":{prize(i)}}}}}]}}"));

        private const string GameOver = "{\"gameOver\":true,\"selectedItems\":[],\"combinations\":[]}";

        /// <summary>
        /// Stores the service's one open game of the type (g-1) and its preview, answers the picks (item id, answer),
        /// and starts the type's bonus game as a machine's feature does.
        /// </summary>
        private void Start(string type, string preview, params (int Item, string Answer)[] picks) => Start(type, "{}", preview, picks);

        /// <summary>As above, the service's open game carrying the game's own info (what the machine tells the game).</summary>
        private void Start(string type, string gameInfo, string preview, params (int Item, string Answer)[] picks)
        {
            _server.Store("bonusgame/games/" + type, "{\"games\":[{\"gameId\":\"g-1\",\"type\":\"" + type + "\",\"info\":" + gameInfo + "}]}");
            _server.Store("bonusgame/game/g-1", preview);
            foreach (var pick in picks)
                _server.Store("bonusgame/game/g-1/" + pick.Item, pick.Answer);
            var bus = _session.Resolve<IEventBusService>();
            _app.Host.Run(() => bus.Publish("BRITEVEX.BonusGame", "StartBonusGame", new BonusGameData(string.Empty, 0, type, BonusLaunchModes.Mfe)));
        }

        /// <summary>Taps the named button once it is shown and can be tapped.</summary>
        private void Tap(string id) => FeatureLogin.WaitUntil(() => _app.Host.Run(() =>
        {
            var button = Lobby().BfSearch<WidgetNode>(id);
            if (button == null || button.Disabled)
                return false;
            button.Tap();
            return true;
        }), 10000);

        /// <summary>Taps the named item below the parent (as a player does while the game is not yet listening) until the game sends the pick.</summary>
        private void TapItem(string parent, string id, int pickedItem) => FeatureLogin.WaitUntil(() =>
        {
            _app.Host.Run(() => Lobby().BfSearch<ContainerNode>(parent)?.BfSearch<WidgetNode>(id)?.Tap());
            return _server.RequestsTo("bonusgame/game/g-1/" + pickedItem).Count > 0;
        }, 10000);

        private string TextOf(string id)
        {
            var node = Lobby().BfSearch<AbstractNode>(id);
            return node == null ? null : (node as BitmapTextNode ?? node.FindByType<BitmapTextNode>().FirstOrDefault())?.Text;
        }

        private ContainerNode Lobby() => _app.Resolve<SF.Common.View.Communication.IObservableViewContext>().ViewContext.View;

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
