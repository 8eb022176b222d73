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
    /// More of 125's bonus game configurations in the signed-in program (match-three jackpot picks, coloured wheels,
    /// free-spins tracks, multiplier wheels), each started by its type through the bonus game host as a machine's
    /// feature starts it, played by tapping its nodes with the bonus game service's answers, and ended with its prize.
    /// </summary>
    [Collection("App")]
    public sealed class BonusGamePicksAndWheelsTests : IDisposable
    {
        private readonly string _root = Path.Combine(Path.GetTempPath(), "bonuspicks-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;
        private readonly List<string> _ended = new List<string>();
        private readonly List<(string Name, object Data)> _rewards = new List<(string, object)>();
        private readonly List<IDisposable> _subscriptions = new List<IDisposable>();

        /// <summary>Scenes whose items the games find by walking them: the ids below the scene's root, one a line.</summary>
        private static readonly Dictionary<string, string> SceneTrees = new Dictionary<string, string>
        {
            [BRITEVEX.MatchThreeRapidChili.BonusGameContainer.RapidChiliConstants.MiniGameResourcePath] =
                string.Join("\n", Enumerable.Range(0, 20).Select(i => $"game/item_{i}")),
            [BRITEVEX.RubyVsPearlFreeSpinsGame.GameContainer.RubyVsPearlFreeSpinsMiniGameConstants.SceneObjectPath] = "game/ckx_btn:SF.Common.UI.ModelView.CheckBoxNode",
        };

        public BonusGamePicksAndWheelsTests()
        {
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
            foreach (var reward in new[] { "BonusGameFreeSpinsGiven", "BonusGameFinishedWithPrize", "BonusGameInfo" })
                _subscriptions.Add(bus.Subscribe<object>("BRITEVEX.BonusGame", reward, r => _rewards.Add((reward, r))));
        }

        [Fact]
        public void RapidChiliPicksUntilThreeOfAJackpotAndPaysThatJackpot()
        {
            // Twenty slots; the picks reveal jackpots 2, 1 and 2, and the third completes jackpot 2 (1500).
            string Pick(int item, int jackpot, bool over) => "{\"gameOver\":" + over.ToString().ToLowerInvariant() +
                ",\"info\":" + (over ? "{\"jp1\":300,\"jp2\":1500.75}" : "{}") +
                ",\"selectedItems\":[{\"itemId\":" + item + ",\"info\":{\"feature\":" + jackpot + ",\"selected\":true}}],\"combinations\":[" +
                (over ? "{\"combinationId\":1,\"complete\":false,\"features\":[]},{\"combinationId\":2,\"complete\":true,\"features\":[]}" : "") + "]}";
            var items = string.Join(",", Enumerable.Range(0, 20).Select(i => $"{{\"itemId\":{i},\"info\":{{\"selected\":false}}}}"));
            Start("RapidChili", "{\"info\":{},\"items\":[" + items + "],\"combinations\":[]}",
                (3, Pick(3, 2, false)), (7, Pick(7, 1, false)), (11, Pick(11, 2, true)));

            TapItem("game", "item_3", 3);
            TapItem("game", "item_7", 7);
            TapItem("game", "item_11", 11);
            TapUntilEnded("btn_backToGameRc_2");
            var prize = (BonusGameWinDataDto)_rewards.Single(r => r.Name == "BonusGameFinishedWithPrize").Data;
            Assert.Equal(1500d, prize.WinAmount);
        }

        [Fact]
        public void GrizzlyKingWheelPaysTheSeedTimesTheWonSectorsMultiplier()
        {
            // Six sectors: 0-4 multiply the seed (150) by 1-5, sector 5 repeats a win; the spin stops on sector 2.
            var sectors = string.Join(",", Enumerable.Range(0, 6).Select(i => $"{{\"combinationId\":{i},\"features\":[],\"rewards\":[" +
                (i < 5 ? $"{{\"type\":\"COINS_MULTIPLIER\",\"value\":{i + 1}}}" : "{\"type\":\"REPEAT_WIN\",\"info\":{\"extras\":{\"repeatWin\":2}}}") + "]}"));
            Start("GrizzlyKingWheel_2", "{\"info\":{\"seed\":150},\"items\":[],\"combinations\":[" + sectors + "]}",
                (0, "{\"gameOver\":true,\"info\":{},\"selectedItems\":[{\"itemId\":2}],\"combinations\":[" + sectors + "]}"));
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => TextOf("prize_txt")) == "150", 10000);
            Assert.Equal("x3", _app.Host.Run(() => TextOf("segment_2", "txt_collect")));
            Assert.Equal("x2", _app.Host.Run(() => TextOf("segment_5", "txt_repeat_win")));

            Tap("spin_btn_0");
            TapUntilEnded("collect_btn");
            var prize = (BonusGameWinDataDto)_rewards.Single(r => r.Name == "BonusGameFinishedWithPrize").Data;
            Assert.Equal(450d, prize.WinAmount);
        }

        [Fact]
        public void GrizzlyKingWheelStoppedOnTheRepeatWinSectorEndsWithoutAPrize()
        {
            // The wheel above; the spin stops on sector 5, which repeats a win: no coins are counted up nor collected.
            var sectors = string.Join(",", Enumerable.Range(0, 6).Select(i => $"{{\"combinationId\":{i},\"features\":[],\"rewards\":[" +
                (i < 5 ? $"{{\"type\":\"COINS_MULTIPLIER\",\"value\":{i + 1}}}" : "{\"type\":\"REPEAT_WIN\",\"info\":{\"extras\":{\"repeatWin\":2}}}") + "]}"));
            Start("GrizzlyKingWheel_2", "{\"info\":{\"seed\":150},\"items\":[],\"combinations\":[" + sectors + "]}",
                (0, "{\"gameOver\":true,\"info\":{},\"selectedItems\":[{\"itemId\":5}],\"combinations\":[" + sectors + "]}"));

            Tap("spin_btn_0");
            FeatureLogin.WaitUntil(() => _ended.Count == 1, 30000);
            Assert.DoesNotContain(_rewards, r => r.Name == "BonusGameFinishedWithPrize");
        }

        [Fact]
        public void MoulinRougeWheelsSpinRoundByRoundAndPayTheAverageBetTimesTheCompletedSetsMultipliers()
        {
            // Five sets, set i paying i + 2 times the average bet (100); the first round goes on, the second completes set 1.
            string Sets(int complete) => string.Join(",", Enumerable.Range(0, 5).Select(i => $"{{\"combinationId\":{i},\"complete\":{(i == complete).ToString().ToLowerInvariant()}," +
                $"\"features\":[],\"info\":{{\"featureId\":{i}}},\"rewards\":[{{\"type\":\"COINS_MULTIPLIER\",\"value\":{i + 2}}}]}}"));
            string Round(bool over, params int[] sets) => "{\"gameOver\":" + over.ToString().ToLowerInvariant() + ",\"info\":{},\"selectedItems\":[" +
                string.Join(",", sets.Select((set, wheel) => $"{{\"itemId\":{wheel * 12 + set},\"info\":{{\"feature\":{set}}}}}")) + "],\"combinations\":[" + Sets(over ? 1 : -1) + "]}";
            _server.Enqueue("bonusgame/game/g-1/0", 200, Round(false, 1, 0, 2));
            Start("LaRouge", "{\"info\":{\"seed\":100},\"items\":[],\"combinations\":[" + Sets(-1) + "]}", (0, Round(true, 1, 1, 3)));

            // The start popup's button, then each tap anywhere spins the three wheels for a round.
            FeatureLogin.WaitUntil(() =>
            {
                _app.Host.Run(() => Lobby().BfSearch<WidgetNode>("btn_start")?.Tap());
                _app.Host.Run(() => Lobby().BfSearch<WidgetNode>("btn_touch")?.Tap());
                return _server.RequestsTo("bonusgame/game/g-1/0").Count == 2;
            }, 30000);
            TapUntilEnded("btn_backToGame");
            var prize = (BonusGameWinDataDto)_rewards.Single(r => r.Name == "BonusGameFinishedWithPrize").Data;
            Assert.Equal(300d, prize.WinAmount);
        }

        [Fact]
        public void RubyVsPearlTrackAwardsTheFreeSpinsOfTheCardItStopsOn()
        {
            // Twenty-five cards, each its own feature paying one coin multiplier; the autoplay tap moves to card 3,
            // which completes four free spins on top of the five the game started with.
            string Cards(int selected) => string.Join(",", Enumerable.Range(1, 25).Select(i =>
                $"{{\"itemId\":{i},\"info\":{{\"selected\":{(i == selected).ToString().ToLowerInvariant()},\"feature\":{i}}}}}"));
            string Combinations(int complete) => string.Join(",", Enumerable.Range(1, 25).Select(i =>
                $"{{\"combinationId\":{i},\"complete\":{(i == complete).ToString().ToLowerInvariant()},\"features\":[{{\"id\":{i},\"matched\":false}}],\"rewards\":[" +
                (i == 3 ? "{\"type\":\"VALUE_MODIFIER\",\"value\":4,\"info\":{\"rewardType\":\"freeSpins\"}}" : "{\"type\":\"COINS_MULTIPLIER\",\"value\":1}") + "]}"));
            Start("RubyVsPearl", "{\"info\":{\"seed\":100,\"position\":0,\"roundId\":0,\"simpleValues\":{\"freeSpins\":5,\"zones\":1,\"socialCoins\":0,\"wildReels\":0}}," +
                "\"items\":[" + Cards(-1) + "],\"combinations\":[" + Combinations(-1) + "]}",
                (0, "{\"gameOver\":true,\"info\":{\"position\":3,\"simpleValues\":{\"socialCoins\":0,\"zones\":1,\"wildReels\":0}}," +
                    "\"selectedItems\":[" + Cards(3) + "],\"combinations\":[" + Combinations(3) + "]}"));
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => TextOf("txt_fs")) == "5", 10000);

            FeatureLogin.WaitUntil(() =>
            {
                _app.Host.Run(() => Lobby().BfSearch<WidgetNode>("ckx_btn")?.Tap());
                return _ended.Count == 1;
            }, 60000);
            var reward = (BonusFreeSpinsRewardDataDto)_rewards.Single(r => r.Name == "BonusGameFreeSpinsGiven").Data;
            Assert.Equal(9, reward.FreeSpins);
        }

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

        /// <summary>Taps the named button (as a player does while the game is not yet listening) until the game has ended.</summary>
        private void TapUntilEnded(string id) => FeatureLogin.WaitUntil(() =>
        {
            _app.Host.Run(() => Lobby().BfSearch<WidgetNode>(id)?.Tap());
            return _ended.Count == 1;
        }, 30000);

        /// <summary>Taps the named item below the parent (as a player does while the game is not yet listening) until the game sends the pick.</summary>
        private void TapItem(string parent, string id, int pickedItem) => FeatureLogin.WaitUntil(() =>
        {
            _app.Host.Run(() => Lobby().BfSearch<ContainerNode>(parent)?.BfSearch<WidgetNode>(id)?.Tap());
            return _server.RequestsTo("bonusgame/game/g-1/" + pickedItem).Count > 0;
        }, 10000);

        private string TextOf(string id) => TextOf(Lobby(), id);

        /// <summary>The text of the named node below the named parent.</summary>
        private string TextOf(string parent, string id)
        {
            var container = Lobby().BfSearch<ContainerNode>(parent);
            return container == null ? null : TextOf(container, id);
        }

        private static string TextOf(ContainerNode root, string id)
        {
            var node = root.BfSearch<AbstractNode>(id);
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
