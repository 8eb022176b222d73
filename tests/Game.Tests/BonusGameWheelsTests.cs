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
    /// The machines' prize wheels in the signed-in program (Lucy's cruise two-ring wheel, the sweet tooth factory's
    /// prize and mission wheels), each started by its type through the bonus game host as a machine's feature starts
    /// it, spun by tapping its button with the bonus game service's answer, and ended with its prize or progress.
    /// </summary>
    [Collection("App")]
    public sealed class BonusGameWheelsTests : IDisposable
    {
        /// <summary>
        /// The GUID makes each instance's content root unique; Dispose deletes it.
        /// </summary>
        private readonly string _root = Path.Combine(Path.GetTempPath(), "bonuswheels-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;
        /// <summary>
        /// Types of the ended games; TapUntilEnded and the super wheel test wait for a count of 1,
        /// so each test expects exactly one game to end.
        /// </summary>
        private readonly List<string> _ended = new List<string>();
        /// <summary>
        /// Each entry pairs the event name with its raw payload, which the tests cast to the DTO
        /// they expect.
        /// </summary>
        private readonly List<(string Name, object Data)> _events = new List<(string, object)>();
        private readonly List<IDisposable> _subscriptions = new List<IDisposable>();

        /// <summary>Scenes whose items the games find by walking them: the ids below the scene's root, one a line.</summary>
        private static readonly Dictionary<string, string> SceneTrees = new Dictionary<string, string>
        {
            ["MultiWheel/LucysCruise/game/scene@.object"] = "game/item_0",
            ["WheelGameModule/SweetToothPrizeWheel/game/scene@.object"] = "main/btn_spin:ButtonNode\nmain/btn_grab:ButtonNode",
            // The mission wheel reads its missions' texts from text nodes of its scene, and writes them into text nodes.
            ["MultiWheel/VerticalWheel/game/scene@.object"] = "root/btn:ButtonNode\nroot/btn_startMissionActiv:ButtonNode\n" + string.Join("\n",
                Enumerable.Range(1, 7).SelectMany(i => new[] { $"mission{i}", $"mission{i}s" })
                    .Concat(new[] { 0, 1, 6 }.SelectMany(i => new[] { $"showWheel_mission_{i}", $"idle_mission_{i}" }))
                    .Concat(Enumerable.Range(0, 7).SelectMany(i => new[] { $"mission_{i}", $"start_mission_{i}", $"loop_mission_{i}" }))
                    .Concat(Enumerable.Range(0, 7).SelectMany(e => Enumerable.Range(0, 7).Select(i => $"end{e}_mission_{i}")))
                    .Concat(Enumerable.Range(0, 7).SelectMany(e => new[] { (e + 6) % 7, (e + 1) % 7 }.Select(i => $"end{e}_mission_{i}_gray")))
                    .Select(id => "texts/" + id + ":Monosyne.Scene.V3.BitmapTextNode")),
        };

        public BonusGameWheelsTests()
        {
            // Each key is a path below the root and each value is written as is; the vertical
            // wheel file gets two buttons and 104 text lines (14 + 6 + 21 + 49 + 14), and for e =
            // 0 its gray pair is end0_mission_6_gray and end0_mission_1_gray.
            foreach (var scene in SceneTrees)
            {
                var file = Path.Combine(_root, scene.Key);
                // CreateDirectory makes every missing level of the nested path and does nothing if
                // it already exists.
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                File.WriteAllText(file, scene.Value);
            }
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            // The 10-second download timeout goes in as dynamic config at start.
            _app = TestApp.Start(dynamicConfig: new Dictionary<string, object> { ["external_game:default_download_timeout_sec"] = 10 });
            _session = FeatureLogin.LogIn(_app, _server).GetAwaiter().GetResult();
            var bus = _session.Resolve<IEventBusService>();
            _subscriptions.Add(bus.Subscribe<BonusGameData>("BRITEVEX.BonusGame", "BonusGameEnded", d => _ended.Add(d.Type)));
            // Each iteration's lambda captures its own copy of name, so every record carries the
            // event it came from.
            foreach (var name in new[] { "BonusGameFinishedWithPrize", "LucyCruiseInternalCurrencyWon", "SweetToothFactoryUpdateProgressComponentInSlotEvent", "LaunchSweetToothFactoryCoinGrabEvent", "BonusGameFreeSpinsGiven" })
                _subscriptions.Add(bus.Subscribe<object>("BRITEVEX.BonusGame", name, r => _events.Add((name, r))));
        }

        [Fact]
        public void LucyCruiseWheelStopsBothRingsOnTheServersSectorsAndPaysTheCoinsAndTravelCoins()
        {
            // Eight sectors a ring; outer sector 3 and inner sector 5 are golden, so their double win shows the golden popup.
            string Ring(int golden, int amount) => "[" + string.Join(",", Enumerable.Range(0, 8).Select(i =>
                $"{{\"id\":{i},\"golden\":{(i == golden).ToString().ToLowerInvariant()},\"amount\":\"{amount * (i + 1)}\",\"discount\":\"0\"}}")) + "]";
            // Outer amounts are 1000×(i+1), so sector 3 holds 4000; inner amounts are 10×(i+1), so
            // sector 5 holds 60. Pick 0's answer ends the game on those two sectors with 2500
            // coins and 7 travel coins.
            Start("LucyCruiseWheel", "{\"roundId\":0,\"outer\":" + Ring(3, 1000) + ",\"inner\":" + Ring(5, 10) + "}",
                (0, "{\"roundId\":1,\"gameOver\":true,\"winSectors\":[\"3\",\"5\"],\"totalLucyCoinsWin\":7,\"totalCoinsWin\":2500,\"totalBet\":100}"));
            // wheel0 shows the inner ring's sector 5 (60), and wheel1 shows the outer ring's
            // sector 3 abbreviated to "4K".
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => TextOf("wheel0_txt_5")) == "60", 10000);
            Assert.Equal("4K", _app.Host.Run(() => TextOf("wheel1_txt_3")));

            // Tapping item_0 sends pick 0, whose answer is stored above.
            Tap("item_0");
            // The golden popup appears because both won sectors are golden; it shows the answer's
            // totals.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => TextOf("txt_travelCoins_golden")) == "7", 30000);
            Assert.Equal("2500", _app.Host.Run(() => TextOf("txt_coins_golden")));
            TapUntilEnded("btn_backtogame_golden");
            // Single requires exactly one prize event.
            var prize = (BonusGameWinDataDto)_events.Single(r => r.Name == "BonusGameFinishedWithPrize").Data;
            // The prize is the answer's totalCoinsWin of 2500, not the sum of the sector amounts.
            Assert.Equal(2500d, prize.WinAmount);
            // The currency event is waited for separately, since it can arrive after the end.
            FeatureLogin.WaitUntil(() => _events.Any(r => r.Name == "LucyCruiseInternalCurrencyWon"), 10000);
            // The payload is an object, so it is converted before it is compared with 7.
            Assert.Equal(7, Convert.ToInt32(_events.Single(r => r.Name == "LucyCruiseInternalCurrencyWon").Data));
        }

        [Fact]
        public void SweetToothPrizeWheelSpinPaysTheSeedTimesTheWonSectorsMultiplier()
        {
            // Seed 1000; combination 0 sets the grab at twice the seed, sectors 1-8 pay 1-8 times it (8 wins all).
            var preview = "{\"info\":{\"seed\":1000},\"items\":[],\"combinations\":[" +
                "{\"combinationId\":0,\"features\":[],\"rewards\":[{\"type\":\"COINS_MULTIPLIER\",\"value\":2}]}," +
                string.Join(",", Enumerable.Range(1, 8).Select(i => $"{{\"combinationId\":{i},\"features\":[],\"rewards\":[{{\"type\":\"COINS_MULTIPLIER\",\"value\":{i}}}]}}")) + "]}";
            // The spin sends pick 1; its answer selects item 5, so the win is 5 × 1000 = 5000.
            Start("SweetToothFactoryFinalWheel", preview, (1, "{\"gameOver\":true,\"info\":{},\"selectedItems\":[{\"itemId\":5}],\"combinations\":[]}"));
            // The spin shows the top multiplier, 8 × 1000 = "8K", and the grab shows 2 × 1000 =
            // "2K".
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => TextOf("txt_Win_Spin")) == "8K", 10000);
            Assert.Equal("2K", _app.Host.Run(() => TextOf("txt_Win_Grab")));

            // The spin's pick is item 1; the grab uses item 0, as the next test shows.
            TapUntilPicked("btn_spin", 1);
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => TextOf("txt_totalWin")) == "5,000", 30000);
            TapUntilEnded("btn_backToGame");
            var prize = (BonusGameWinDataDto)_events.Single(r => r.Name == "BonusGameFinishedWithPrize").Data;
            Assert.Equal(5000d, prize.WinAmount);
            // A spin's end also publishes the coin grab launch event.
            Assert.Contains(_events, r => r.Name == "LaunchSweetToothFactoryCoinGrabEvent");
        }

        [Fact]
        public void SweetToothPrizeWheelGrabPaysTheGrabValueWhateverTheServerPicks()
        {
            var preview = "{\"info\":{\"seed\":1000},\"items\":[],\"combinations\":[" +
                "{\"combinationId\":0,\"features\":[],\"rewards\":[{\"type\":\"COINS_MULTIPLIER\",\"value\":2}]}," +
                string.Join(",", Enumerable.Range(1, 8).Select(i => $"{{\"combinationId\":{i},\"features\":[],\"rewards\":[{{\"type\":\"COINS_MULTIPLIER\",\"value\":{i}}}]}}")) + "]}";
            // The grab's answer selects item 8, which would pay 8000 on a spin, yet the prize
            // stays at the grab value of 2000.
            Start("SweetToothFactoryFinalWheel", preview, (0, "{\"gameOver\":true,\"info\":{},\"selectedItems\":[{\"itemId\":8}],\"combinations\":[]}"));

            TapUntilPicked("btn_grab", 0);
            TapUntilEnded("btn_backToGame");
            var prize = (BonusGameWinDataDto)_events.Single(r => r.Name == "BonusGameFinishedWithPrize").Data;
            Assert.Equal(2000d, prize.WinAmount);
        }

        [Fact]
        public void SweetToothMissionWheelStopsOnTheWonMissionAndUpdatesTheSlotsProgress()
        {
            // Seven missions: item i's feature i+10 leads to sector (group) i.
            var items = string.Join(",", Enumerable.Range(0, 7).Select(i => $"{{\"itemId\":{i},\"info\":{{\"feature\":{i + 10},\"groupId\":{i}}}}}"));
            var missions = string.Join(",", Enumerable.Range(0, 7).Select(i => $"{{\"combinationId\":{i},\"features\":[{{\"id\":{i + 10}}}]," +
                $"\"rewards\":[{{\"type\":\"MISSION\",\"info\":{{\"data\":{{\"gems\":false,\"missionId\":{100 + i},\"goalLimit\":{i + 1},\"spinLimit\":1}}}}}}]}}"));
            // Item 4's answer leads to group 4, so the wheel should stop in state "end_4".
            Start("SweetToothFactoryMissionSelectorWheel", "{\"info\":{},\"items\":[" + items + "],\"combinations\":[" + missions + "]}",
                (0, "{\"gameOver\":true,\"info\":{},\"selectedItems\":[{\"itemId\":4}],\"combinations\":[]}"));

            TapUntilPicked("btn", 0);
            // The control node named "wheel" shows the stop through its state machine's active
            // state id.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => Lobby().BfSearch<ControlNode>("wheel")?.StateMachine.ActiveState?.Id) == "end_4", 30000);
            TapUntilEnded("btn_startMissionActiv");
            // Exactly one progress update is sent to the slot.
            Assert.Single(_events, r => r.Name == "SweetToothFactoryUpdateProgressComponentInSlotEvent");
        }

        [Fact]
        public void SmokinRapidSuperWheelShowsItsPanelOnThePreviewAndGrantsTheWonSpinsOnItsActiveFields()
        {
            // The super variant's own builder shows the panel state on the preview; the spin pays inner sector 10's spins.
            var items = string.Join(",", Enumerable.Range(0, 16).Select(i => $"{{\"itemId\":{i},\"info\":{{\"feature\":{(i < 8 ? 0 : i - 7)}}}}}"));
            // Only combination 3 is complete; each combination pays 5f spins in fsMode 2 on zone
            // "2".
            var combinations = string.Join(",", Enumerable.Range(1, 8).Select(f =>
                $"{{\"combinationId\":{f},\"complete\":{(f == 3).ToString().ToLowerInvariant()},\"features\":[{{\"id\":{f}}}],\"rewards\":[{{\"type\":\"GOODS\",\"info\":{{\"amount\":{f * 5},\"fsMode\":2,\"activeZones\":\"2\"}}}}]}}"));
            // Selected item 10 has feature 10 - 7 = 3, so it pays combination 3's 15 spins; item 5
            // has feature 0, which matches no combination.
            Start("SmokinRapidWheelSuperGM", "{\"info\":{\"roundId\":0},\"items\":[" + items + "],\"combinations\":[" + combinations + "]}",
                (0, "{\"roundId\":0,\"gameOver\":true,\"selectedItems\":[{\"itemId\":5},{\"itemId\":10}],\"combinations\":[" + combinations + "]}"));
            // The super variant's game node below bonusGameHolder reaches "show_panel" on the
            // preview alone, before any tap.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() =>
                Lobby().BfSearch<ContainerNode>("bonusGameHolder")?.BfSearch<ControlNode>("game")?.StateMachine.ActiveState?.Id) == "show_panel", 10000);

            Tap("btn_start");
            FeatureLogin.WaitUntil(() => _ended.Count == 1, 30000);
            var reward = (BonusFreeSpinsRewardDataDto)_events.Single(r => r.Name == "BonusGameFreeSpinsGiven").Data;
            // Combination 3 gives 15 spins in mode 2, and zone "2" becomes the single game field
            // 2.
            Assert.Equal((15, 2), (reward.FreeSpins, reward.FreeSpinMode));
            Assert.Equal(new[] { 2 }, reward.GameFields);
        }

        /// <summary>
        /// Stores the service's one open game of the type (g-1) and its preview, answers the picks (item id, answer),
        /// and starts the type's bonus game as a machine's feature does.
        /// </summary>
        private void Start(string type, string preview, params (int Item, string Answer)[] picks)
        {
            // One open game, g-1; its preview and picks are stored by game id, so every path below
            // must match what the game requests.
            _server.Store("bonusgame/games/" + type, "{\"games\":[{\"gameId\":\"g-1\",\"type\":\"" + type + "\",\"info\":{}}]}");
            _server.Store("bonusgame/game/g-1", preview);
            foreach (var pick in picks)
                _server.Store("bonusgame/game/g-1/" + pick.Item, pick.Answer);
            var bus = _session.Resolve<IEventBusService>();
            // An empty guid, 0 and Mfe mode, as a machine's feature starts the game.
            _app.Host.Run(() => bus.Publish("BRITEVEX.BonusGame", "StartBonusGame", new BonusGameData(string.Empty, 0, type, BonusLaunchModes.Mfe)));
        }

        /// <summary>Taps the named button once it is shown and can be tapped.</summary>
        private void Tap(string id) => FeatureLogin.WaitUntil(() => _app.Host.Run(() =>
        {
            var button = Lobby().BfSearch<WidgetNode>(id);
            // Returning false while the button is missing or disabled makes WaitUntil try again
            // for up to 10 s; once true, the button has been tapped exactly once.
            if (button == null || button.Disabled)
                return false;
            button.Tap();
            return true;
        }), 10000);

        /// <summary>Taps the named button (as a player does while the game is not yet listening) until the game sends the pick.</summary>
        private void TapUntilPicked(string id, int pickedItem) => FeatureLogin.WaitUntil(() =>
        {
            // Taps on every poll, even when disabled, and the ?. skips a missing button, so
            // several taps can happen before the pick is sent.
            _app.Host.Run(() => Lobby().BfSearch<WidgetNode>(id)?.Tap());
            // Success is judged by the request the server received for that item, not by anything
            // on screen.
            return _server.RequestsTo("bonusgame/game/g-1/" + pickedItem).Count > 0;
        }, 10000);

        /// <summary>Taps the named button (as a player does while the game is not yet listening) until the game has ended.</summary>
        private void TapUntilEnded(string id) => FeatureLogin.WaitUntil(() =>
        {
            // Keeps tapping for up to 30 s until the single end event has been recorded.
            _app.Host.Run(() => Lobby().BfSearch<WidgetNode>(id)?.Tap());
            return _ended.Count == 1;
        }, 30000);

        /// <summary>
        /// The tests call this inside Host.Run.
        /// </summary>
        private string TextOf(string id)
        {
            var node = Lobby().BfSearch<AbstractNode>(id);
            // A missing node gives null; a node that is not text gives the first text node that
            // FindByType finds below it.
            return node == null ? null : (node as BitmapTextNode ?? node.FindByType<BitmapTextNode>().FirstOrDefault())?.Text;
        }

        /// <summary>
        /// Resolved on each call, so it returns the view current at that moment.
        /// </summary>
        private ContainerNode Lobby() => _app.Resolve<SF.Common.View.Communication.IObservableViewContext>().ViewContext.View;

        public void Dispose()
        {
            _subscriptions.ForEach(s => s.Dispose());
            // The session is disposed on the host thread, before the app.
            _app.Host.Run(() => _session.Dispose());
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            // DirectoryNotFoundException and a locked file are both IOExceptions, so cleanup never
            // fails the test.
            try { Directory.Delete(_root, true); } catch (IOException) { }
        }
    }
}
