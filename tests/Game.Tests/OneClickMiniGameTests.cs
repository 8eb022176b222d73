/*
 * Drives the program's one-tap mini-games end to end through the event bus and an HTTP server that
 * each test scripts. The constructor writes minimal scene files into a temporary content root,
 * points the program at that root and at the server through two process-wide environment
 * variables, starts the app and blocks until login returns a session scope. Each test stores or
 * queues server answers and subscribes to the bus events it checks. It then adds the holder node
 * the game needs to the root view, publishes a start event on the host and waits for wedge or item
 * text to appear. It taps buttons in a retry loop until the server has seen the expected requests,
 * and finally asserts on events and requests. xUnit builds a new instance per test, so setup and
 * Dispose run around every test, and the "App" collection keeps these tests from running in
 * parallel with others that touch the same environment variables.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autofac;
using BRITEVEX.EventBusExtensions.Events.Minigame;
using EventBus;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.SlotEventDispatcher.EventData;
using Server;
using SF.Common.View;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125's one-tap mini-games in the signed-in program: a game started by its type on "MiniGameService" (as the
    /// calendar starts it), found among the service's games of the type by its skin, downloaded, shown, spun with the
    /// service's answer, and reported ended with its reward (one started by guid, as the maps start theirs, without the
    /// look-up; one of a type no configuration has is cancelled; the astrology wheel shows its star coins); a free-spins
    /// picker's item picked grants its spins and mode; a single wheel spun at the server's random wedge ends once its win
    /// dialogue is closed; a time-cash picker's spins are granted once the player starts them.
    /// </summary>
    [Collection("App")]
    public sealed class OneClickMiniGameTests : IDisposable
    {
        /// <summary>
        /// Wheel type shared by the first three tests; its list of games sits at "client/game/" +
        /// Type and a single game at "client/game/" + Type + "/" + guid.
        /// </summary>
        private const string Type = "evrotec_wheel_minigame";
        /// <summary>
        /// A GUID in "N" format (32 hex digits, no hyphens) gives each instance its own content
        /// root, so files never mix between tests; Dispose deletes the folder.
        /// </summary>
        private readonly string _root = Path.Combine(Path.GetTempPath(), "oneclick-tests-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Started as the instance is built, before the constructor body runs, because the
        /// constructor needs its BaseUrl.
        /// </summary>
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        /// <summary>
        /// Scope returned by login, used to resolve the bus and the orchestrator; Dispose releases
        /// it on the host.
        /// </summary>
        private readonly ILifetimeScope _session;

        /// <summary>
        /// Every file and setting is in place before TestApp.Start is called, and GetResult blocks
        /// the constructor, because xUnit constructors cannot be async, so each test begins already
        /// signed in.
        /// </summary>
        public OneClickMiniGameTests()
        {
            // The fun points and star coins wheels' scenes (their spin button).
            foreach (var scene in new[] { "FunPointsWheel", "StarCoinsWheel" }.Select(w => Path.Combine(_root, "WheelGameModule", w, "game/scene@.object")))
            {
                // File.WriteAllText does not create folders, so the directory chain is made first;
                // CreateDirectory does nothing if it already exists.
                Directory.CreateDirectory(Path.GetDirectoryName(scene));
                // One line per node, written as "path:NodeType"; the node's last segment, item_0,
                // is the id the tests later find with BfSearch and tap.
                File.WriteAllText(scene, "main/item_0:ButtonNode");
            }
            // The free-spins picker's scene: its five items.
            var picker = Path.Combine(_root, "FreeSpinsGameModule/FreeSpinsGame_0/scene@.object");
            Directory.CreateDirectory(Path.GetDirectoryName(picker));
            // Range(0, 5) yields item_0 through item_4, joined one per line.
            File.WriteAllText(picker, string.Join("\n", Enumerable.Range(0, 5).Select(i => $"root/item_{i}:ButtonNode")));
            // The single wheel's scene (its spin button) and the time-cash picker's (four items and the start button).
            var wheel = Path.Combine(_root, "WheelGameModule/WheelGame_0/scene@.object");
            Directory.CreateDirectory(Path.GetDirectoryName(wheel));
            File.WriteAllText(wheel, "root/item_0:ButtonNode");
            var timeCash = Path.Combine(_root, "FreeSpinsGameModule/FreeSpinsGame_2/scene@.object");
            Directory.CreateDirectory(Path.GetDirectoryName(timeCash));
            // Append puts btn_start after the four items, so the file has five lines.
            File.WriteAllText(timeCash, string.Join("\n", Enumerable.Range(0, 4).Select(i => $"root/item_{i}:ButtonNode").Append("root/btn_start:ButtonNode")));
            // These variables are process-wide, which is why Dispose resets them to null.
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            // GetResult rethrows a login failure as its original exception, not an
            // AggregateException.
            _session = FeatureLogin.LogIn(_app, _server).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Two games share the type, so this test also checks that the game whose featureId matches
        /// the requested skin is chosen.
        /// </summary>
        [Fact]
        public void AWheelStartedByTypeIsSpunWithTheServicesAnswerAndEndsWithItsReward()
        {
            // Two games of the type; the skin's (featureId 157) is played. Wedge i pays 10(i+1) points and moves day i.
            _server.Store("client/game/" + Type, "{\"games\":[{\"gameId\":\"g-0\",\"info\":{\"featureId\":\"5\"}},{\"gameId\":\"g-1\",\"info\":{\"featureId\":\"157\"}}]}");
            // Traced: i = 2 gives skuValue 30 and dayOfWeek 2; i = 6 gives skuValue 70, the values
            // read back from funPoint_2 and funPoint_6.
            var wedges = string.Join(",", Enumerable.Range(0, 7).Select(i =>
                $"{{\"wedgeId\":{i},\"rewards\":[{{\"info\":{{\"skuId\":157,\"skuValue\":{10 * (i + 1)}}}}},{{\"info\":{{\"skuId\":149,\"skuData\":{{\"dayOfWeek\":{i}}}}}}}]}}"));
            // Two answers are queued on one path, one for each request the game makes there; the
            // method check further down shows that the first request is the game's GET and the
            // second the spin's POST.
            _server.Enqueue("client/game/" + Type + "/g-1", 200, "{\"gameId\":\"g-1\",\"info\":{},\"wedges\":[" + wedges + "]}");
            // The spin's answer names wedge 2, and its result string "day-2" is the payload later
            // expected on the finished event.
            _server.Enqueue("client/game/" + Type + "/g-1", 200, "{\"wedgeId\":2,\"rewards\":[{\"info\":{\"skuId\":149,\"skuData\":{\"dayOfWeek\":2},\"result\":\"day-2\"}}]}");
            var bus = _session.Resolve<IEventBusService>();
            // Handlers may run on the host's thread while the test thread polls, so every add and
            // every read of the list takes the same lock.
            var events = new List<(string Name, object Data)>();
            // Select is lazy; ToList forces all three subscriptions to exist before the start
            // event is published.
            var subscriptions = new[] { "OneClickMiniGameStarted", "OneClickMiniGameEnded" }
                .Select(name => bus.Subscribe<MiniGameEventData>("BRITEVEX.MiniGameService", name, d => { lock (events) events.Add((name, d)); }))
                .Append(bus.Subscribe<object>("BRITEVEX.MiniGameService", "BRITEVEX.EvroTecWheelMiniGameFinished", d => { lock (events) events.Add(("BRITEVEX.EvroTecWheelMiniGameFinished", d)); }))
                .ToList();

            // The scene's holder of the wheel games, in the features' root view.
            _app.Host.Run(() => Root().AddChild(new ContainerNode(Root().Game) { Id = "holder_wheelGame" }));
            // The start carries an empty guid, skin 157 and the type; with no guid, the game has
            // to be picked from the list stored above.
            _app.Host.Run(() => bus.Publish("BRITEVEX.MiniGameService", "StartMinigameByType", new MiniGameEventData(string.Empty, 157, Type)));
            // The last wedge's text reading "70" shows that every wedge has been laid out.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => TextOf("funPoint_6")) == "70", 10000);
            Assert.Equal("30", _app.Host.Run(() => TextOf("funPoint_2")));

            // The tap is repeated on each poll because the button may not exist yet, hence the ?.,
            // and an early tap may do nothing; the loop ends once the spin has reached the server.
            FeatureLogin.WaitUntil(() =>
            {
                _app.Host.Run(() => Root().BfSearch<WidgetNode>("item_0")?.Tap());
                return _server.RequestsTo("client/game/" + Type + "/g-1").Count == 2;
            }, 10000);
            // Waiting for the end event only; the full event order is asserted afterwards.
            FeatureLogin.WaitUntil(() => { lock (events) return events.Any(e => e.Name == "OneClickMiniGameEnded"); }, 30000);

            Assert.Equal(new[] { "GET", "POST" }, _server.RequestsTo("client/game/" + Type + "/g-1").Select(c => c.Method));
            lock (events)
            {
                Assert.Equal(new[] { "OneClickMiniGameStarted", "BRITEVEX.EvroTecWheelMiniGameFinished", "OneClickMiniGameEnded" }, events.Select(e => e.Name));
                Assert.Equal("day-2", events[1].Data);
                // The cast followed by "is var d" always matches, and binds the data so its guid,
                // skin and type compare as one tuple.
                Assert.Equal(("g-1", 157, Type), ((MiniGameEventData)events[2].Data is var d ? (d.Guid, d.SkinId, d.Type) : default));
            }
            // Unsubscribes the three handlers before the session is disposed.
            subscriptions.ForEach(s => s.Dispose());
        }

        /// <summary>
        /// Same game and wheel as above, but the spin is answered with a 500 error.
        /// </summary>
        [Fact]
        public void ASpinTheServiceDoesNotAnswerReportsTheServiceUnavailable()
        {
            _server.Store("client/game/" + Type, "{\"games\":[{\"gameId\":\"g-1\",\"info\":{\"featureId\":\"157\"}}]}");
            var wedges = string.Join(",", Enumerable.Range(0, 7).Select(i =>
                $"{{\"wedgeId\":{i},\"rewards\":[{{\"info\":{{\"skuId\":157,\"skuValue\":{10 * (i + 1)}}}}},{{\"info\":{{\"skuId\":149,\"skuData\":{{\"dayOfWeek\":{i}}}}}}}]}}"));
            _server.Enqueue("client/game/" + Type + "/g-1", 200, "{\"gameId\":\"g-1\",\"info\":{},\"wedges\":[" + wedges + "]}");
            // No body is given with this answer, only the status code.
            _server.Enqueue("client/game/" + Type + "/g-1", 500);
            var bus = _session.Resolve<IEventBusService>();
            var events = new List<string>();
            var subscriptions = new[] { "OneClickMiniGameEnded", "OneClickMiniGameServiceUnavailable" }
                .Select(name => bus.Subscribe<MiniGameEventData>("BRITEVEX.MiniGameService", name, d => { lock (events) events.Add(name); })).ToList();

            _app.Host.Run(() => Root().AddChild(new ContainerNode(Root().Game) { Id = "holder_wheelGame" }));
            _app.Host.Run(() => bus.Publish("BRITEVEX.MiniGameService", "StartMinigameByType", new MiniGameEventData(string.Empty, 157, Type)));
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => TextOf("funPoint_6")) == "70", 10000);
            FeatureLogin.WaitUntil(() =>
            {
                _app.Host.Run(() => Root().BfSearch<WidgetNode>("item_0")?.Tap());
                return _server.RequestsTo("client/game/" + Type + "/g-1").Count >= 2;
            }, 10000);

            FeatureLogin.WaitUntil(() => { lock (events) return events.Count > 0; }, 30000);
            // Exactly one event must arrive, so an end event after the failed spin would fail this
            // assertion.
            lock (events) Assert.Equal(new[] { "OneClickMiniGameServiceUnavailable" }, events);
            subscriptions.ForEach(s => s.Dispose());
        }

        /// <summary>A game started by its guid, as the progress map starts the game the server attached to its step: played at
        /// once, with no look-up among the service's games of the type.</summary>
        [Fact]
        public void AWheelStartedByGuidIsPlayedAndEndsWithoutALookUp()
        {
            _server.Enqueue("client/game/" + Type + "/mg-7", 200, "{\"gameId\":\"mg-7\",\"info\":{},\"wedges\":[" + Wedges(157) + "]}");
            _server.Enqueue("client/game/" + Type + "/mg-7", 200, "{\"wedgeId\":2,\"rewards\":[{\"info\":{\"skuId\":149,\"skuData\":{\"dayOfWeek\":2}}}]}");
            var bus = _session.Resolve<IEventBusService>();
            MiniGameEventData ended = null;
            // The "using" declaration unsubscribes when the method returns.
            using var end = bus.Subscribe<MiniGameEventData>("BRITEVEX.MiniGameService", "OneClickMiniGameEnded", d => ended = d);

            _app.Host.Run(() => Root().AddChild(new ContainerNode(Root().Game) { Id = "holder_wheelGame" }));
            // The guid mg-7 is taken as given, and skin 493 is carried through to the end event
            // without being matched against any list.
            _app.Host.Run(() => bus.Publish("BRITEVEX.MiniGameService", "StartMinigameByGuid", new MiniGameEventData("mg-7", 493, Type)));
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => TextOf("funPoint_6")) == "70", 10000);
            FeatureLogin.WaitUntil(() =>
            {
                _app.Host.Run(() => Root().BfSearch<WidgetNode>("item_0")?.Tap());
                return _server.RequestsTo("client/game/" + Type + "/mg-7").Count == 2;
            }, 10000);

            FeatureLogin.WaitUntil(() => ended != null, 30000);
            Assert.Equal(("mg-7", 493), (ended.Guid, ended.SkinId));
            // Nothing was requested at the type's list path, so no look-up took place.
            Assert.Empty(_server.RequestsTo("client/game/" + Type));
        }

        /// <summary>The puppy map's taxi wheel started by its guid, as the map starts it: no configuration of its type is in the
        /// client, so the start is cancelled before any call to the service.</summary>
        [Fact]
        public void AGameOfATypeWithNoConfigurationIsCancelled()
        {
            var bus = _session.Resolve<IEventBusService>();
            MiniGameEventData canceled = null;
            using var subscription = bus.Subscribe<MiniGameEventData>("BRITEVEX.MiniGameService", "OneClickMiniGameCanceled", d => canceled = d);

            // No holder node and no server answers are set up; the cancel must come before any of
            // them would be needed.
            _app.Host.Run(() => bus.Publish("BRITEVEX.MiniGameService", "StartMinigameByGuid", new MiniGameEventData("mg-1", 444, "MyDearPuppyTaxiWheel")));

            FeatureLogin.WaitUntil(() => canceled != null, 10000);
            Assert.Equal(("mg-1", 444, "MyDearPuppyTaxiWheel"), (canceled.Guid, canceled.SkinId, canceled.Type));
            // Checks the path a download of mg-1 would have used.
            Assert.Empty(_server.RequestsTo("client/game/MyDearPuppyTaxiWheel/mg-1"));
        }

        /// <summary>The astrology wheel: its wedges show their star coins (SKU 200029), not their fun points; spun, it ends.</summary>
        [Fact]
        public void TheAstrologyWheelShowsItsStarCoinsAndEndsOnceSpun()
        {
            const string type = "astrology_wheel_minigame";
            // The only listed game, with featureId 9, matches the skin published below.
            _server.Store("client/game/" + type, "{\"games\":[{\"gameId\":\"a-1\",\"info\":{\"featureId\":\"9\"}}]}");
            _server.Enqueue("client/game/" + type + "/a-1", 200, "{\"gameId\":\"a-1\",\"info\":{},\"wedges\":[" + Wedges(200029) + "]}");
            _server.Enqueue("client/game/" + type + "/a-1", 200, "{\"wedgeId\":4,\"rewards\":[{\"info\":{\"skuId\":149,\"skuData\":{\"dayOfWeek\":4}}}]}");
            var bus = _session.Resolve<IEventBusService>();
            MiniGameEventData ended = null;
            using var end = bus.Subscribe<MiniGameEventData>("BRITEVEX.MiniGameService", "OneClickMiniGameEnded", d => ended = d);

            _app.Host.Run(() => Root().AddChild(new ContainerNode(Root().Game) { Id = "holder_wheelGame" }));
            _app.Host.Run(() => bus.Publish("BRITEVEX.MiniGameService", "StartMinigameByType", new MiniGameEventData(string.Empty, 9, type)));
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => TextOf("funPoint_6")) == "70", 10000);
            // Wedge 0 pays 10 of SKU 200029 and 1 fun point (see Wedges), so "10" shows that the
            // star coins are displayed.
            Assert.Equal("10", _app.Host.Run(() => TextOf("funPoint_0")));
            FeatureLogin.WaitUntil(() =>
            {
                _app.Host.Run(() => Root().BfSearch<WidgetNode>("item_0")?.Tap());
                return _server.RequestsTo("client/game/" + type + "/a-1").Count == 2;
            }, 10000);

            FeatureLogin.WaitUntil(() => ended != null, 30000);
            Assert.Equal(("a-1", type), (ended.Guid, ended.Type));
        }

        [Fact]
        public void AFreeSpinsPickerStartedByTypeGrantsThePickedItemsSpinsAndMode()
        {
            const string type = "wild_queen_freespins_picker_minigame";
            // Five items: four of 8 + i free spins at x(i + 2), the last the mystery item.
            string Info(string amounts, string multipliers) => $"{{\"clientInfo\":{{\"fsAmounts\":[{amounts}],\"fsModes\":[\"0\",\"1\",\"2\",\"3\"],\"fsMultipliers\":[{multipliers}]}}}}";
            // Traced: item 1 gets amount "9" and multiplier "x3", item 3 gets "11" and "x5", and
            // item 4 gets amounts "5", "25" and multipliers x1, x2, x3, x5.
            var wedges = string.Join(",", Enumerable.Range(0, 5).Select(i => $"{{\"wedgeId\":{i},\"info\":" +
                (i < 4 ? Info($"\"{8 + i}\"", $"\"x{i + 2}\"") : Info("\"5\",\"25\"", "\"x1\",\"x2\",\"x3\",\"x5\"")) + "}"));
            _server.Store("client/game/" + type, "{\"games\":[{\"gameId\":\"q-1\",\"info\":{\"featureId\":\"7\"}}]}");
            _server.Store("client/game/" + type + "/q-1", "{\"gameId\":\"q-1\",\"info\":{},\"wedges\":[" + wedges + "]}");
            // The pick request goes to the game's path plus the picked wedge id; the answer is
            // wedge 1 with skuValue 9 and its own clientInfo of 9 spins at x3.
            _server.Store("client/game/" + type + "/q-1/1", "{\"wedgeId\":1,\"rewards\":[{\"info\":{\"skuValue\":9}}],\"info\":" + Info("\"9\"", "\"x3\"") + "}");
            var bus = _session.Resolve<IEventBusService>();
            int? spins = null;
            Dictionary<string, object> mode = null;
            // The "as" cast leaves spins null if the payload is of another type.
            using var given = bus.Subscribe<object>("BRITEVEX.MiniGameService", "OneClickMiniGameFreeSpinsGiven", d => spins = (d as MiniGameFreeSpinsRewardData)?.FreeSpinsCount);
            using var chosen = bus.Subscribe<object>("BRITEVEX.MiniGameService", "OneClickMiniGameResultInfo", d => mode = d as Dictionary<string, object>);

            _app.Host.Run(() => Root().AddChild(new ContainerNode(Root().Game) { Id = "FeatureTopMostHolder" }));
            _app.Host.Run(() => bus.Publish("BRITEVEX.MiniGameService", "StartMinigameByType", new MiniGameEventData(string.Empty, 7, type)));
            // Position 3 of the mystery item's multiplier list is "x5"; this text appearing means
            // that item is laid out.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => TextOf("txt_multiRandom_3")) == "x5", 10000);
            // Item 1 shows its own 9 and x3, and random_fs_txt_1 shows the mystery item's second
            // amount, 25.
            Assert.Equal(("9", "x3", "25"), _app.Host.Run(() => (TextOf("win_amount_txt_1"), TextOf("txt_multiplier_1"), TextOf("random_fs_txt_1"))));

            FeatureLogin.WaitUntil(() =>
            {
                _app.Host.Run(() => Root().BfSearch<WidgetNode>("item_1")?.Tap());
                return _server.RequestsTo("client/game/" + type + "/q-1/1").Count == 1;
            }, 10000);
            // The mode event is awaited; spins is then read directly, with no wait of its own.
            FeatureLogin.WaitUntil(() => mode != null, 10000);
            Assert.Equal(9, spins);
            // The mode arrives as a dictionary keyed by text ids.
            Assert.Equal(("x3", "YOU CHOSE"), ((string)mode["txt_multiplier"], (string)mode["txt_title"]));
        }

        [Fact]
        public void ASingleWheelIsSpunAtTheServersRandomWedgeAndEndsOnceItsWinDialogueIsClosed()
        {
            const string type = "single_wheel_minigame";
            // Eight wedges of 100(i+1) coins; wedge 2 wins all: it is black, the wedges of the other parity white.
            var wedges = string.Join(",", Enumerable.Range(0, 8).Select(i =>
                $"{{\"wedgeId\":{i},\"info\":{{\"winAll\":{(i == 2 ? "true" : "false")}}},\"rewards\":[{{\"info\":{{\"skuValue\":{100 * (i + 1)}}}}}]}}"));
            _server.Store("client/game/" + type, "{\"games\":[{\"gameId\":\"w-1\",\"info\":{\"featureId\":\"3\"}}]}");
            _server.Enqueue("client/game/" + type + "/w-1", 200, "{\"gameId\":\"w-1\",\"info\":{},\"wedges\":[" + wedges + "]}");
            _server.Enqueue("client/game/" + type + "/w-1", 200, "{\"wedgeId\":2,\"info\":{\"winAll\":true},\"rewards\":[{\"info\":{\"skuValue\":300}}]}");
            var bus = _session.Resolve<IEventBusService>();
            object won = null;
            var ended = false;
            // The machine that hosts the wheel shows the win dialogue and closes it (here at once).
            using var dialogue = bus.Subscribe<WaitActionAndData>("BRITEVEX.MiniGameService", "MiniGameShowWinDialoguePopupEvent", w => { won = w.Data; w.WaitAction.Skip = true; });
            using var end = bus.Subscribe<MiniGameEventData>("BRITEVEX.MiniGameService", "OneClickMiniGameEnded", d => ended = true);

            _app.Host.Run(() => Root().AddChild(new ContainerNode(Root().Game) { Id = "SingleWheelMinigameHolder" }));
            _app.Host.Run(() => bus.Publish("BRITEVEX.MiniGameService", "StartMinigameByType", new MiniGameEventData(string.Empty, 3, type)));
            // 800 on wedge 7 means all eight wedges are laid out.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => TextOf("txt_coins_white_7")) == "800", 10000);
            // Wedge 2 is read from its black text and wedge 0 from its red text.
            Assert.Equal(("300", "100"), _app.Host.Run(() => (TextOf("txt_coins_black_2"), TextOf("txt_coins_red_0"))));

            FeatureLogin.WaitUntil(() =>
            {
                _app.Host.Run(() => Root().BfSearch<WidgetNode>("item_0")?.Tap());
                return _server.RequestsTo("client/game/" + type + "/w-1").Count == 2;
            }, 10000);
            FeatureLogin.WaitUntil(() => ended, 30000);
            Assert.Equal(new[] { "GET", "POST" }, _server.RequestsTo("client/game/" + type + "/w-1").Select(c => c.Method));
            // The dialogue's data is compared as a boxed double, so it must be the double 300, the
            // spin's skuValue, not an int.
            Assert.Equal(300.0, won);
        }

        [Fact]
        public void ATimeCashPickersPickedSpinsAreGrantedWithTheirModeOnceThePlayerStartsThem()
        {
            const string type = "time_cash_freespins_picker_minigame";
            // Four items of 10 + i free spins in mode i.
            string Info(int amount, int mode) => $"{{\"clientInfo\":{{\"FsAmounts\":[\"{amount}\"],\"FsModes\":[\"{mode}\"]}}}}";
            // Item i has 10 + i spins in mode i; item 3's 13 is the text awaited below.
            var wedges = string.Join(",", Enumerable.Range(0, 4).Select(i => $"{{\"wedgeId\":{i},\"info\":{Info(10 + i, i)}}}"));
            _server.Store("client/game/" + type, "{\"games\":[{\"gameId\":\"t-1\",\"info\":{\"featureId\":\"4\"}}]}");
            _server.Store("client/game/" + type + "/t-1", "{\"gameId\":\"t-1\",\"info\":{},\"wedges\":[" + wedges + "]}");
            // The pick answer for wedge 2: 12 spins in mode 2.
            _server.Store("client/game/" + type + "/t-1/2", "{\"wedgeId\":2,\"info\":" + Info(12, 2) + "}");
            var bus = _session.Resolve<IEventBusService>();
            MiniGameFreeSpinsRewardData given = null;
            using var subscription = bus.Subscribe<object>("BRITEVEX.MiniGameService", "OneClickMiniGameFreeSpinsGiven", d => given = d as MiniGameFreeSpinsRewardData);

            _app.Host.Run(() => Root().AddChild(new ContainerNode(Root().Game) { Id = "FeatureTopMostHolder" }));
            _app.Host.Run(() => bus.Publish("BRITEVEX.MiniGameService", "StartMinigameByType", new MiniGameEventData(string.Empty, 4, type)));
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => TextOf("win_amount_txt_3")) == "13", 10000);
            FeatureLogin.WaitUntil(() =>
            {
                _app.Host.Run(() => Root().BfSearch<WidgetNode>("item_2")?.Tap());
                return _server.RequestsTo("client/game/" + type + "/t-1/2").Count == 1;
            }, 10000);
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => TextOf("txt_freeSpins")) == "12", 10000);
            // Picking shows the 12 spins but must not grant them yet.
            Assert.Null(given);

            // The start tap is repeated until the grant arrives, since the button may not be ready
            // when the pick is first shown.
            FeatureLogin.WaitUntil(() =>
            {
                _app.Host.Run(() => Root().BfSearch<WidgetNode>("btn_start")?.Tap());
                return given != null;
            }, 10000);
            Assert.Equal((12, 2), (given.FreeSpinsCount, given.Mode));
        }

        /// <summary>A wheel's seven wedges: wedge i pays 10(i+1) of the SKU (and 1 fun point) and moves day i.</summary>
        internal static string Wedges(int skuId) => string.Join(",", Enumerable.Range(0, 7).Select(i => $"{{\"wedgeId\":{i},\"rewards\":[" +
            $"{{\"info\":{{\"skuId\":{skuId},\"skuValue\":{10 * (i + 1)}}}}},{{\"info\":{{\"skuId\":157,\"skuValue\":1}}}},{{\"info\":{{\"skuId\":149,\"skuData\":{{\"dayOfWeek\":{i}}}}}}}]}}"));

        /// <summary>
        /// Finds the node breadth-first by id and reads the node itself if it is a BitmapTextNode,
        /// otherwise its first BitmapTextNode descendant; returns null if either is missing. Every
        /// caller runs it through Host.Run.
        /// </summary>
        private string TextOf(string id)
        {
            var node = Root().BfSearch<AbstractNode>(id);
            return node == null ? null : (node as BitmapTextNode ?? node.FindByType<BitmapTextNode>().FirstOrDefault())?.Text;
        }

        /// <summary>
        /// Looked up from the session on every call, so it always reflects the orchestrator's
        /// current root view.
        /// </summary>
        private ContainerNode Root() => ((ViewContext)_session.Resolve<IModulesOrchestrator>().RootViewContext).View;

        /// <summary>
        /// Runs in order: the session on the host, then the app, then the server. The variables are
        /// then cleared so the next instance starts clean, and a failed delete with IOException is
        /// ignored so teardown cannot fail the test.
        /// </summary>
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
