using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.EventBusExtensions.Events.Minigame;
using BRITEVEX.EventBusExtensions.Params;
using BRITEVEX.MyDearPuppyMap.UI.View.LucyCasino;
using BRITEVEX.MyDearPuppyMap.UI.View.MyDearPuppy;
using BonusGame.Api.Model.Dto;
using BRITEVEX.Orchestrator.Registration;
using DynamicConfig;
using EventBus;
using EventBus.Extensions;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Server;
using SF.Common.View;
using SF.Common.View.Communication;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125's puppy progress maps in the started program, through their starter in the signed-in session: a slot of the
    /// puppy machine (skin 444) asks for its map, the map is read and shown, the player chooses a location and confirms
    /// it, the path is sent and the mini-game the server attached started; the game skips the taxi a step, and when it
    /// ends the map is read again, the taxi moves and the map closes. The Lucy casino map (skin 507), in a slot of its
    /// machine: its city's bonus game started and played by the bonus host, a ticket won in it, and the map read again when
    /// it ends.
    /// </summary>
    [Collection("App")]
    public sealed class MyDearPuppyMapTests : IDisposable
    {
        private readonly string _root = Path.Combine(Path.GetTempPath(), "puppy-map-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private ILifetimeScope _session;

        public MyDearPuppyMapTests()
        {
            // The Lucy casino machine, loaded from the lobby for its map's game, and the London game's scenes (its three dice).
            MachinesMoreTests.WriteFeatureManagerMachineContent(_root, 507);
            foreach (var scene in BRITEVEX.LondonBonus.BonusGameContainer.LondonBonusConstants.BonusResourcePaths)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(_root, scene)));
                File.WriteAllText(Path.Combine(_root, scene), scene.StartsWith("DiceModule") ? "main/dice_0\nmain/dice_1\nmain/dice_2" : "");
            }
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
        }

        private ContainerNode Screen => _app.Resolve<IObservableViewContext>().ViewContext is ViewContext context ? context.View : null;

        private T Popup<T>() where T : AbstractNode => _app.Host.Run(() => FeatureLogin.Find<T>(Screen, null));

        /// <summary>A map of three cities (the first reached), their tickets, and two paths from the first: ready to choose,
        /// or the second in progress at the given step, with the game given attached.</summary>
        private static string Map(string[] cities, int pathStep = -1, string miniGame = null)
        {
            string Item(int id, string type, string status, int level, int max, string info = null) =>
                "{\"id\":" + id + ",\"groupId\":" + id + ",\"type\":\"" + type + "\",\"status\":\"" + status + "\",\"level\":" + level +
                ",\"maxLevel\":" + max + (info == null ? "" : ",\"info\":" + info) + "}";
            string Path(string to) => "{\"from\":\"" + cities[0] + "\",\"to\":\"" + to + "\"}";
            var items = new System.Collections.Generic.List<string>();
            for (var i = 0; i < cities.Length; i++)
            {
                items.Add(Item(1 + i, cities[i], "BLOCKED", i == 0 ? 1 : 0, 1));
                items.Add(Item(5 + i, cities[i] + "_TICKET", "BLOCKED", 0, 1));
            }
            items.Add(Item(10, "PATH", pathStep < 0 ? "READY" : "BLOCKED", 0, 5, Path(cities[2])));
            items.Add(Item(11, "PATH", pathStep < 0 ? "READY" : "PROGRESS", Math.Max(pathStep, 0), 5, Path(cities[1])));
            return "{\"actions\":[],\"items\":[" + string.Join(",", items) + "]" + (miniGame == null ? "" : ",\"miniGame\":" + miniGame) + "}";
        }

        /// <summary>Signs in and opens the map of the skin (in a slot of the machine loaded from the lobby, if asked: the top
        /// panel is then the arena's, the features' root).</summary>
        private async Task<IEventBusService> OpenTheMap(int skinId, bool inSlot = false)
        {
            _server.Store("state/values", "{}");
            _session = await FeatureLogin.LogIn(_app, _server);
            var bus = _session.Resolve<IEventBusService>();
            if (inSlot)
            {
                _app.Resolve<DynamicConfigStore>().Set("stage_data:video_slots_service_path", _server.BaseUrl + "slots/");
                _app.Resolve<DynamicConfigStore>().Set("external_game:default_download_timeout_sec", 10);
                Machine15.Load(_app, _server, _session, id: skinId, configs: MachinesMoreTests.CollectingItem);
            }
            _app.Host.Run(() =>
            {
                bus.Publish("BRITEVEX.Arena:TopPanel", "TopPanelViewContextUpdated",
                    inSlot ? _app.Resolve<IModulesOrchestrator>().RootViewContext : _app.Resolve<IObservableViewContext>().ViewContext);
                bus.Publish("BRITEVEX.ProgressMap", "OpenProgressMap", new OpenProgressMapParams(skinId, false));
            });
            return bus;
        }

        [Fact]
        public async Task ALocationChosenStartsItsGameAndASkippedStepMovesTheTaxiThenTheMapCloses()
        {
            string[] cities = { "MOULIN_ROUGE", "BASTILLE", "NOTRE_DAME" };
            _server.Store("machines/444", Map(cities));
            // The game attached is a wheel the program plays (its scene, its holder and the service's answers).
            _server.Store("machines/444/select", Map(cities, 1, "{\"id\":\"mg-1\",\"type\":\"evrotec_wheel_minigame\",\"external\":false}"));
            var wheel = Path.Combine(_root, "WheelGameModule/FunPointsWheel/game/scene@.object");
            Directory.CreateDirectory(Path.GetDirectoryName(wheel));
            File.WriteAllText(wheel, "main/item_0:ButtonNode");
            _server.Enqueue("client/game/evrotec_wheel_minigame/mg-1", 200, "{\"gameId\":\"mg-1\",\"info\":{},\"wedges\":[" + OneClickMiniGameTests.Wedges(157) + "]}");
            _server.Enqueue("client/game/evrotec_wheel_minigame/mg-1", 200, "{\"wedgeId\":2,\"rewards\":[{\"info\":{\"skuId\":149,\"skuData\":{\"dayOfWeek\":2}}}]}");
            MiniGameEventData started = null;
            int? selected = null;
            var bus = await OpenTheMap(444);
            var root = _app.Host.Run(() => ((ViewContext)_session.Resolve<IModulesOrchestrator>().RootViewContext).View);
            _app.Host.Run(() => root.AddChild(new ContainerNode(root.Game) { Id = "holder_wheelGame" }));
            using var subscription = bus.Subscribe<MiniGameEventData>("BRITEVEX.MiniGameService", "StartMinigameByGuid", d => started = d);
            using var selectedSubscription = bus.Subscribe<int>("BRITEVEX.ProgressMap", "SelectProgressMap", id => selected = id);
            FeatureLogin.WaitUntil(() => Popup<MyDearPuppyMapSelectionPopup>() != null);
            Assert.Single(_server.RequestsTo("machines/444"));

            // Bastille (art number 1) chosen on the map, and the choice confirmed.
            _app.Host.Run(() => Popup<MyDearPuppyMapSelectionPopup>()._map.FindById<ButtonNode>("item_1").Tap());
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => Popup<MyDearPuppyMapSelectionPopup>()._confirmation.StateMachine.ActiveState?.Id) == "static");
            _app.Host.Run(() => Popup<MyDearPuppyMapSelectionPopup>()._btn_yes.Tap());
            FeatureLogin.WaitUntil(() => started != null);
            Assert.Equal(("mg-1", 444, "evrotec_wheel_minigame"), (started.Guid, started.SkinId, started.Type));
            Assert.Contains("itemId=11", Assert.Single(_server.RequestsTo("machines/444/select")).Query);

            // The game skips a step of the path and is spun; when it ends the map is read again, the taxi moves and the map
            // closes.
            _server.Store("machines/444", Map(cities, 2));
            _app.Host.Run(() => bus.Publish<object>("BRITEVEX.MiniGameService", "ProgressMapSkipStep", started));
            FeatureLogin.WaitUntil(() =>
            {
                _app.Host.Run(() => root.BfSearch<ContainerNode>("holder_wheelGame").BfSearch<WidgetNode>("item_0")?.Tap());
                return _server.RequestsTo("client/game/evrotec_wheel_minigame/mg-1").Count == 2;
            }, 10000);
            FeatureLogin.WaitUntil(() => selected != null, 30000);
            Assert.Equal(444, selected);
            Assert.Equal(2, _server.RequestsTo("machines/444").Count);
            FeatureLogin.WaitUntil(() => Popup<MyDearPuppyMapSelectionPopup>() == null);
        }

        /// <summary>The game attached to the chosen location is one the mini-game service cancels (the taxi wheel, of which no
        /// configuration is in the client): the map service is told unavailable and the map closes, left active.</summary>
        [Fact]
        public async Task AGameTheServiceCancelsClosesTheMapAndTellsTheServiceUnavailable()
        {
            string[] cities = { "MOULIN_ROUGE", "BASTILLE", "NOTRE_DAME" };
            _server.Store("machines/444", Map(cities));
            _server.Store("machines/444/select", Map(cities, 1, "{\"id\":\"mg-1\",\"type\":\"MyDearPuppyTaxiWheel\",\"external\":false}"));
            int? unavailable = null, active = null;
            var bus = await OpenTheMap(444);
            using var subscription = bus.Subscribe<int>("BRITEVEX.ProgressMap", "MapServiceUnavailable", id => unavailable = id);
            using var activeSubscription = bus.Subscribe<int>("BRITEVEX.ProgressMap", "ActiveProgressMap", id => active = id);
            FeatureLogin.WaitUntil(() => Popup<MyDearPuppyMapSelectionPopup>() != null);

            _app.Host.Run(() => Popup<MyDearPuppyMapSelectionPopup>()._map.FindById<ButtonNode>("item_1").Tap());
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => Popup<MyDearPuppyMapSelectionPopup>()._confirmation.StateMachine.ActiveState?.Id) == "static");
            _app.Host.Run(() => Popup<MyDearPuppyMapSelectionPopup>()._btn_yes.Tap());

            FeatureLogin.WaitUntil(() => active != null);
            Assert.Equal((444, 444), (unavailable, active));
            FeatureLogin.WaitUntil(() => Popup<MyDearPuppyMapSelectionPopup>() == null);
        }

        [Fact]
        public async Task TheInfoButtonShowsTheMapsTooltipsOnceTheMapHasOpened()
        {
            _server.Store("machines/444", Map(new[] { "MOULIN_ROUGE", "BASTILLE", "NOTRE_DAME" }));
            await OpenTheMap(444);
            FeatureLogin.WaitUntil(() => Popup<MyDearPuppyMapSelectionPopup>() != null);
            var popup = Popup<MyDearPuppyMapSelectionPopup>();

            // A tap on the info button shows the tooltips (tapped again until the opening animation has enabled it).
            FeatureLogin.WaitUntil(() => _app.Host.Run(() =>
            {
                popup._btn_info.Tap();
                return popup._tooltips.StateMachine.ActiveState?.Id;
            }) == "show");
        }

        /// <summary>The only ready item of the map is a path: once the map has opened, it is chosen by itself, sent, and the
        /// mini-game the server attached started.</summary>
        [Fact]
        public async Task TheMapsOnlyReadyPathIsChosenByItselfAndItsGameStarted()
        {
            string[] cities = { "MOULIN_ROUGE", "BASTILLE", "NOTRE_DAME" };
            _server.Store("machines/444", Map(cities).Replace("\"id\":10,\"groupId\":10,\"type\":\"PATH\",\"status\":\"READY\"",
                "\"id\":10,\"groupId\":10,\"type\":\"PATH\",\"status\":\"BLOCKED\""));
            _server.Store("machines/444/select", Map(cities, 1, "{\"id\":\"mg-2\",\"type\":\"MyDearPuppyTaxiWheel\",\"external\":false}"));
            MiniGameEventData started = null;
            var bus = await OpenTheMap(444);
            using var subscription = bus.Subscribe<MiniGameEventData>("BRITEVEX.MiniGameService", "StartMinigameByGuid", d => started = d);

            FeatureLogin.WaitUntil(() => started != null, 10000);
            Assert.Equal("mg-2", started.Guid);
            Assert.Contains("itemId=11", Assert.Single(_server.RequestsTo("machines/444/select")).Query);
        }

        /// <summary>The only ready item of the map is a location, its path travelled to the end: once the map has opened, the
        /// location is chosen by itself and sent, and once the player's arrival has played, the game the server attached is
        /// started.</summary>
        [Fact]
        public async Task TheMapsOnlyReadyLocationIsChosenByItselfAndItsGameStarted()
        {
            string[] cities = { "MOULIN_ROUGE", "BASTILLE", "NOTRE_DAME" };
            // The path to Bastille is at its last step and Bastille is ready; chosen, the player is in Bastille and the path
            // starts again.
            _server.Store("machines/444", Map(cities, 5).Replace("\"status\":\"PROGRESS\"", "\"status\":\"BLOCKED\"")
                .Replace("\"type\":\"BASTILLE\",\"status\":\"BLOCKED\"", "\"type\":\"BASTILLE\",\"status\":\"READY\""));
            _server.Store("machines/444/select", Map(cities, 0, "{\"id\":\"bg-2\",\"type\":\"LaMuseum\",\"external\":true}")
                .Replace("\"status\":\"PROGRESS\"", "\"status\":\"BLOCKED\"")
                .Replace("\"type\":\"BASTILLE\",\"status\":\"BLOCKED\",\"level\":0", "\"type\":\"BASTILLE\",\"status\":\"BLOCKED\",\"level\":1"));
            BonusGameData started = null;
            var bus = await OpenTheMap(444);
            using var subscription = bus.Subscribe<BonusGameData>("BRITEVEX.BonusGame", "StartBonusGame", d => started = d);

            FeatureLogin.WaitUntil(() => started != null, 10000);
            Assert.Equal(("bg-2", "LaMuseum"), (started.Guid, started.Type));
            Assert.Contains("itemId=2", Assert.Single(_server.RequestsTo("machines/444/select")).Query);
        }

        /// <summary>The map cannot be read: the map service is told unavailable, no map is shown, and the map is left
        /// active.</summary>
        [Fact]
        public async Task AMapThatCannotBeReadIsNotShownAndTheServiceIsToldUnavailable()
        {
            int? unavailable = null, active = null;
            _server.Store("state/values", "{}");
            _session = await FeatureLogin.LogIn(_app, _server);
            var bus = _session.Resolve<IEventBusService>();
            using var subscription = bus.Subscribe<int>("BRITEVEX.ProgressMap", "MapServiceUnavailable", id => unavailable = id);
            using var activeSubscription = bus.Subscribe<int>("BRITEVEX.ProgressMap", "ActiveProgressMap", id => active = id);
            _app.Host.Run(() =>
            {
                bus.Publish("BRITEVEX.Arena:TopPanel", "TopPanelViewContextUpdated", _app.Resolve<IObservableViewContext>().ViewContext);
                bus.Publish("BRITEVEX.ProgressMap", "OpenProgressMap", new OpenProgressMapParams(444, false));
            });

            FeatureLogin.WaitUntil(() => active != null);
            Assert.Equal((444, 444), (unavailable, active));
            Assert.Single(_server.RequestsTo("machines/444"));
            Assert.Null(Popup<MyDearPuppyMapSelectionPopup>());
        }

        /// <summary>The location chosen and confirmed cannot be sent: no game is started, the map service is told unavailable
        /// and the map closes, left active.</summary>
        [Fact]
        public async Task AChoiceThatCannotBeSentClosesTheMapAndTellsTheServiceUnavailable()
        {
            _server.Store("machines/444", Map(new[] { "MOULIN_ROUGE", "BASTILLE", "NOTRE_DAME" }));
            int? unavailable = null, active = null;
            var started = false;
            var bus = await OpenTheMap(444);
            using var subscription = bus.Subscribe<int>("BRITEVEX.ProgressMap", "MapServiceUnavailable", id => unavailable = id);
            using var activeSubscription = bus.Subscribe<int>("BRITEVEX.ProgressMap", "ActiveProgressMap", id => active = id);
            using var startedSubscription = bus.Subscribe<MiniGameEventData>("BRITEVEX.MiniGameService", "StartMinigameByGuid", _ => started = true);
            FeatureLogin.WaitUntil(() => Popup<MyDearPuppyMapSelectionPopup>() != null);

            _app.Host.Run(() => Popup<MyDearPuppyMapSelectionPopup>()._map.FindById<ButtonNode>("item_1").Tap());
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => Popup<MyDearPuppyMapSelectionPopup>()._confirmation.StateMachine.ActiveState?.Id) == "static");
            _app.Host.Run(() => Popup<MyDearPuppyMapSelectionPopup>()._btn_yes.Tap());

            FeatureLogin.WaitUntil(() => active != null);
            Assert.Equal((444, 444), (unavailable, active));
            Assert.False(started);
            FeatureLogin.WaitUntil(() => Popup<MyDearPuppyMapSelectionPopup>() == null);
        }

        /// <summary>The map is read against the one read before it, so a path's step gained since shows the player's jump to
        /// it; once the map's cache is cleaned (as a slot with the map does when it closes), the next map is read as new: no
        /// jump.</summary>
        [Fact]
        public async Task AfterTheCacheIsCleanedTheMapShowsNoStepGainedSinceTheLastReading()
        {
            string[] cities = { "MOULIN_ROUGE", "BASTILLE", "NOTRE_DAME" };
            _server.Store("machines/444", Map(cities, 1));
            _server.Store("state/values", "{}");
            _session = await FeatureLogin.LogIn(_app, _server);
            var bus = _session.Resolve<IEventBusService>();
            _app.Host.Run(() => bus.Publish("BRITEVEX.Arena:TopPanel", "TopPanelViewContextUpdated", _app.Resolve<IObservableViewContext>().ViewContext));

            // The marker's state once the map has opened (its info button enabled at the end of the opening); the map is left.
            string MarkerOnceOpened()
            {
                _app.Host.Run(() => bus.Publish("BRITEVEX.ProgressMap", "OpenProgressMapInfo", 444));
                FeatureLogin.WaitUntil(() => _app.Host.Run(() => Popup<MyDearPuppyMapSelectionPopup>()?._btn_info.StateMachine.ActiveState?.Id) == "up", 10000);
                var state = _app.Host.Run(() => Popup<MyDearPuppyMapSelectionPopup>()._userItem.StateMachine.ActiveState?.Id);
                FeatureLogin.WaitUntil(() => _app.Host.Run(() =>
                {
                    Popup<MyDearPuppyMapSelectionPopup>()?._btn_backToGame.Tap();
                    return Popup<MyDearPuppyMapSelectionPopup>() == null;
                }));
                return state;
            }

            Assert.Equal("show", MarkerOnceOpened());
            _server.Store("machines/444", Map(cities, 2));
            Assert.Equal("static", MarkerOnceOpened());
            _app.Host.Run(() => bus.Publish("BRITEVEX.ProgressMap", "CleanProgressMapCache", 444));
            _server.Store("machines/444", Map(cities, 3));
            Assert.Equal("show", MarkerOnceOpened());
        }

        /// <summary>The map opened for its information (as a machine's map button opens it) while a path is in progress: shown,
        /// and left by its back button with nothing chosen.</summary>
        [Fact]
        public async Task TheMapOpenedForItsInformationIsShownAndLeftWithNothingChosen()
        {
            _server.Store("machines/444", Map(new[] { "MOULIN_ROUGE", "BASTILLE", "NOTRE_DAME" }, 2));
            _server.Store("state/values", "{}");
            _session = await FeatureLogin.LogIn(_app, _server);
            var bus = _session.Resolve<IEventBusService>();
            _app.Host.Run(() =>
            {
                bus.Publish("BRITEVEX.Arena:TopPanel", "TopPanelViewContextUpdated", _app.Resolve<IObservableViewContext>().ViewContext);
                bus.Publish("BRITEVEX.ProgressMap", "OpenProgressMapInfo", 444);
            });
            FeatureLogin.WaitUntil(() => Popup<MyDearPuppyMapSelectionPopup>() != null);

            // The back button is tapped again until the opening animation has enabled it.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() =>
            {
                Popup<MyDearPuppyMapSelectionPopup>()?._btn_backToGame.Tap();
                return Popup<MyDearPuppyMapSelectionPopup>() == null;
            }));
            Assert.Single(_server.RequestsTo("machines/444"));
            Assert.Empty(_server.RequestsTo("machines/444/select"));
        }

        /// <summary>In a slot of the Lucy casino machine (507) loaded from the lobby, the London city chosen on its map: the map
        /// starts the city's bonus game, the program's bonus host plays it in the map's game holder, and the ticket the game
        /// itself tells won lands in its holder once the map is read again at the game's end.</summary>
        [Fact]
        public async Task TheLucyMapStartsItsCitysBonusGameAndReadsTheMapAgainWhenItEndsWithATicket()
        {
            string[] cities = { "SYDNEY", "LONDON", "MACAU" };
            _server.Store("machines/507", Map(cities));
            _server.Store("machines/507/select", Map(cities, 1, "{\"id\":\"bg-1\",\"type\":\"London\",\"external\":true}"));
            // The service's London game for the map (a ticket game): three dice on the line after the last one played, the
            // second picked ending it with x3.
            string Dice(int selected) => string.Join(",", Enumerable.Range(0, 3).Select(i =>
                $"{{\"itemId\":{i},\"info\":{{\"selected\":{(i == selected).ToString().ToLowerInvariant()},\"feature\":{i},\"groupId\":1}}}}"));
            string Multipliers(int complete) => string.Join(",", Enumerable.Range(0, 3).Select(i =>
                $"{{\"combinationId\":{i},\"complete\":{(i == complete).ToString().ToLowerInvariant()},\"features\":[],\"rewards\":[{{\"type\":\"COINS_MULTIPLIER\",\"value\":{i + 2}}}]}}"));
            _server.Store("bonusgame/games/London", "{\"games\":[{\"gameId\":\"bg-1\",\"type\":\"London\",\"info\":{\"ticket\":true}}]}");
            _server.Store("bonusgame/game/bg-1", "{\"info\":{\"seed\":100,\"simpleValues\":{\"winMultiplier\":0,\"selectedDiceId\":-1,\"lineId\":0,\"attempts\":0}}," +
                "\"items\":[" + Dice(-1) + "],\"combinations\":[" + Multipliers(-1) + "]}");
            _server.Store("bonusgame/game/bg-1/1", "{\"gameOver\":true,\"info\":{\"simpleValues\":{\"winMultiplier\":3,\"selectedDiceId\":1,\"lineId\":1,\"attempts\":1}}," +
                "\"selectedItems\":[" + Dice(1) + "],\"combinations\":[" + Multipliers(1) + "]}");
            BonusGameData started = null;
            var bus = await OpenTheMap(507, inSlot: true);
            using var subscription = bus.Subscribe<BonusGameData>("BRITEVEX.BonusGame", "StartBonusGame", d => started = d);
            FeatureLogin.WaitUntil(() => Popup<LucyCasinoMapSelectionPopup>() != null);

            _app.Host.Run(() => Popup<LucyCasinoMapSelectionPopup>()._map.FindById<ButtonNode>("item_1").Tap());
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => Popup<LucyCasinoMapSelectionPopup>()._confirmation.StateMachine.ActiveState?.Id) == "static");
            _app.Host.Run(() => Popup<LucyCasinoMapSelectionPopup>()._btn_yes.Tap());
            FeatureLogin.WaitUntil(() => started != null);
            Assert.Equal(("bg-1", 507, "London"), (started.Guid, started.SkinId, started.Type));

            // The game, in the map's holder, started and its second die picked, its end popup left: the London ticket it tells
            // won lands in the first free holder of the map read again.
            _server.Store("machines/507", Map(cities, 1).Replace("\"type\":\"LONDON_TICKET\",\"status\":\"BLOCKED\",\"level\":0", "\"type\":\"LONDON_TICKET\",\"status\":\"BLOCKED\",\"level\":1"));
            WidgetNode InTheHolder(string id) =>
                FeatureLogin.Find<WidgetNode>(FeatureLogin.Find<ContainerNode>(Popup<LucyCasinoMapSelectionPopup>()?._holder_puppyGame, "bonusGameHolder"), id);
            FeatureLogin.WaitUntil(() =>
            {
                _app.Host.Run(() => InTheHolder("btn_start")?.Tap());
                _app.Host.Run(() => InTheHolder("dice_1")?.Tap());
                return _server.RequestsTo("bonusgame/game/bg-1/1").Count > 0;
            }, 10000);
            FeatureLogin.WaitUntil(() =>
            {
                _app.Host.Run(() => InTheHolder("btn_backToGame")?.Tap());
                return _app.Host.Run(() => Popup<LucyCasinoMapSelectionPopup>()?._chips_static_1.StateMachine.ActiveState?.Id) == "london_landing";
            }, 30000);
            Assert.Equal(2, _server.RequestsTo("machines/507").Count);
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
