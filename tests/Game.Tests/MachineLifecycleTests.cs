using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Autofac;
using BRITEVEX.Games.API.Events;
using BRITEVEX.Contracts.Session;
using BRITEVEX.Games.API.Model;
using BRITEVEX.Machines.UI.Popups.MegaWin;
using BRITEVEX.Segmentation.API;
using DynamicConfig;
using EventBus;
using EventBus.Extensions;
using Server;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// A machine's life in the running program, past its first spin: machine 15 (MachineSpinTests' content and start-game
    /// answer) left for the lobby through "BRITEVEX.Machines:MachinesActivity", its big wins, turbo spin while it is open.
    /// </summary>
    [Collection("App")]
    public sealed class MachineLifecycleTests : IDisposable
    {
        private readonly string _root = Path.Combine(Path.GetTempPath(), "machine-lifecycle-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private TestApp _app;
        private ILifetimeScope _session;
        private IEventBusService _bus;
        private Monosyne.Scene.V3.ContainerNode _machineView;
        private string _package;

        public MachineLifecycleTests()
        {
            Machine15.WriteContent(_root);
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
        }

        /// <summary>Starts the program and signs in a player whose segments have the given features.</summary>
        private void Start(GameFeature[] segments = null, IDictionary<string, object> dynamicConfig = null)
        {
            _app = TestApp.Start(dynamicConfig: dynamicConfig);
            _session = FeatureLogin.LogIn(_app, _server, LoginMode.Standalone, segments ?? new GameFeature[0]).GetAwaiter().GetResult();
            _app.Resolve<DynamicConfigStore>().Set("stage_data:video_slots_service_path", _server.BaseUrl + "slots/");
            _server.Store("user_messages/trigger", "{\"messages\":[]}");
            _bus = _app.Resolve<IEventBusService>();
        }

        /// <summary>Machine 15 loaded from the lobby, as in MachineSpinTests; gives its scope once it is ready for spin.</summary>
        private ILifetimeScope LoadMachine15()
        {
            using (_bus.Subscribe<SF.Common.UI.IViewContext>("BRITEVEX.Machines:MachinesActivity", "SceneInitialized",
                c => _machineView = c.View))
                return Machine15.Load(_app, _server, _session);
        }

        [Fact]
        public void BackToLobbyDisposesTheMachinesScopeAndAnotherMachineLoadsAfter()
        {
            Start();
            var loaded = 0;
            var unloaded = 0;
            var started = 0;
            var stopped = 0;
            var spins = 0;
            ILifetimeScope machine;
            // What the slot tells its top panel and the slot root's listeners ("StartStopSlot").
            var told = new System.Collections.Concurrent.ConcurrentQueue<string>();
            var panel = new[] { "TopPanelLoad", "TopPanelUnload", "TopPanelStart", "TopPanelStop" }
                .Select(n => _bus.SubscribeSimple("StartStopSlot", n, () => told.Enqueue(n)))
                .Concat(new[] { "SlotRootControllerStarted", "SlotRootControllerStopped" }
                .Select(n => _bus.Subscribe<int>("StartStopSlot", n, id => told.Enqueue(n + id)))).ToList();
            // The end of each start of the machine's slot (its jackpot announcement asked for).
            using (_bus.SubscribeSimple("BRITEVEX.Jackpots", "ShowJackpotAnnouncement", () => Interlocked.Increment(ref started)))
            using (_bus.SubscribeSimple("BRITEVEX.Machines:MachinesActivity", "Unloaded", () => Interlocked.Increment(ref unloaded)))
            using (_bus.SubscribeSimple("BRITEVEX.Machines:MachinesActivity", "Loaded", () => Interlocked.Increment(ref loaded)))
            using (_bus.SubscribeSimple("BRITEVEX.Machines:MachinesActivity", "SpinStopped", () => Interlocked.Increment(ref stopped)))
            using (_bus.SubscribeSimple("BRITEVEX.Machines:SlotActivities", "Start", () => Interlocked.Increment(ref spins)))
            {
                machine = LoadMachine15();
                FeatureLogin.WaitUntil(() => Volatile.Read(ref started) == 1);
                // Stopped and unloaded (as for a bonus game), loaded and restarted: the machine stays, and spins once a spin.
                _app.Host.Run(() => _bus.PublishSimple("BRITEVEX.Machines:MachinesActivity", "Stop"));
                _app.Host.Run(() => _bus.PublishSimple("BRITEVEX.Machines:MachinesActivity", "Unload"));
                _app.Host.Run(() => _bus.PublishSimple("BRITEVEX.Machines:MachinesActivity", "Load"));
                _app.Host.Run(() => _bus.PublishSimple("BRITEVEX.Machines:MachinesActivity", "Restart"));
                FeatureLogin.WaitUntil(() => Volatile.Read(ref unloaded) == 1 && Volatile.Read(ref loaded) == 1 && Volatile.Read(ref started) == 2);
                _server.Enqueue("slots/spin", 200, "{\"spinResult\":{\"viewReels\":[[5,1,5],[6,1,6],[7,1,7],[8,1,8],[9,1,9]],\"totalBet\":100,\"winAmount\":0," +
                    "\"linesCount\":20,\"winLines\":[],\"features\":[],\"featureStates\":[]},\"features\":{\"jackpot\":{}},\"GameResponseDto\":{\"BetInfoDto\":{\"TotalBet\":100}}," +
                    "\"userStatus\":{\"balanceInCoins\":900}}");
                _app.Host.Run(() => _bus.Publish("BRITEVEX.Machines:SlotActivities", "DoSpin", false));
                FeatureLogin.WaitUntil(() => Volatile.Read(ref stopped) == 1, 30000);
                Assert.Single(_server.RequestsTo("slots/spin"));
                Assert.Equal(1, Volatile.Read(ref spins));
            }
            var ended = 0;
            var disposed = 0;
            var lobby = -1;
            machine.CurrentScopeEnding += (s, e) => Interlocked.Exchange(ref ended, 1);
            using (_bus.SubscribeSimple("BRITEVEX.Machines:SlotActivities", "SlotDisposed", () => Interlocked.Exchange(ref disposed, 1)))
            using (_bus.Subscribe<int>("General", "BackToLobby", d => Interlocked.Exchange(ref lobby, d)))
            {
                _app.Host.Run(() => _bus.PublishSimple("BRITEVEX.Machines:MachinesActivity", "BackToLobby"));
                FeatureLogin.WaitUntil(() => Volatile.Read(ref disposed) == 1 && Volatile.Read(ref ended) == 1);
            }
            Assert.Equal((int)BRITEVEX.Contracts.Arena.ArenaDestination.ArenaRoom, lobby);
            panel.ForEach(p => p.Dispose());
            Assert.Equal(new[] { "SlotRootControllerStarted15", "TopPanelStop", "TopPanelUnload", "TopPanelLoad", "SlotRootControllerStopped15" }, told);
            // The lobby loads the next machine in a new scope; the first one's bet manager went with its scope, so the bets
            // request has one answerer.
            Assert.NotSame(machine, LoadMachine15());
            Assert.NotNull(_app.Host.Run(() => _bus.PublishRequest<BRITEVEX.Machines.Contracts.AvailableTotalBetsDto>("BRITEVEX.Machines",
                "GetAvailableTotalBets", new EventBus.Events.Data.UnitSerializable()).Task).Result);
        }

        /// <summary>The top panel's back button, tapped, leaves the machine for the lobby as the machines' own code does; the app stays up.</summary>
        [Fact]
        public void TheTopPanelsBackButtonLeavesTheMachineForTheLobby()
        {
            Start();
            var machine = LoadMachine15();
            var ended = 0;
            machine.CurrentScopeEnding += (s, e) => Interlocked.Exchange(ref ended, 1);
            var screen = ((SF.Common.View.ViewContext)_app.Resolve<SF.Common.View.Communication.IObservableViewContext>().ViewContext).View;

            _app.Host.Run(() => screen.BfSearch<Monosyne.Scene.V3.Widgets.ButtonNode>("btn_back").Tap());

            FeatureLogin.WaitUntil(() => Volatile.Read(ref ended) == 1 && _app.Host.Run(() =>
                _session.Resolve<BRITEVEX.Contracts.GameState.IApplicationStateHolder>().ApplicationState) == SF.Common.GameState.ApplicationState.Lobby);
            Assert.Null(_app.Host.Run(() => screen.BfSearch<Monosyne.Scene.V3.Widgets.ButtonNode>("btn_back")));
            Assert.False(_app.Activity.IsFinishing);
        }

        /// <summary>The device's back key in a machine opened from the lobby's list leaves it for the lobby, as the top panel's
        /// back button does; the app stays up.</summary>
        [Fact]
        public void TheBackKeyLeavesTheMachineForTheLobby()
        {
            Start();
            _server.Store("lobby", "[{\"id\":15,\"name\":\"Sevens\",\"resourceId\":15,\"isV3\":true}]");
            _app.Host.Run(() => _bus.PublishRequest<EventBus.Events.Data.UnitSerializable>("BRITEVEX.Machines", "UpdateMachinesByGroupId",
                new BRITEVEX.Games.Contracts.UpdateMachinesByTypeCommandParams { MachineType = "lobby", WithRetry = false }).Task).Wait(30000);
            var machine = Machine15.Load(_app, _server, _session, game: _app.Resolve<BRITEVEX.Games.API.Games.IGamesProvider>().GamesRepository.GetById(15));
            var ended = 0;
            machine.CurrentScopeEnding += (s, e) => Interlocked.Exchange(ref ended, 1);
            FeatureLogin.ShowScreenOnRoot(_app, _session);

            _app.Host.Run(() => _app.Activity.OnBackPressed());

            FeatureLogin.WaitUntil(() => Volatile.Read(ref ended) == 1 && _app.Host.Run(() =>
                _session.Resolve<BRITEVEX.Contracts.GameState.IApplicationStateHolder>().ApplicationState) == SF.Common.GameState.ApplicationState.Lobby);
            Assert.False(_app.Activity.IsFinishing);
        }

        /// <summary>A machine opened from inside another (the profile's OpenMachineCommand) goes back to the lobby first, and
        /// is launched once the lobby shown again has its arena ready; from the lobby, it launches there.</summary>
        [Fact]
        public void AMachineOpenedFromInsideAMachineLaunchesOnceTheLobbyIsReadyAgain()
        {
            Start();
            var first = LoadMachine15();
            var command = _session.Resolve<BRITEVEX.PlayerProfile.Command.OpenMachineCommand>();
            var second = Machine15.Load(_app, _server, _session,
                launch: g => command.Execute(new BRITEVEX.Games.API.GameIcon.GameIconViewModel { GameModel = g }));
            Assert.NotSame(first, second);
            // Back in the lobby, the next machine it opens launches from there.
            _app.Host.Run(() => _bus.PublishSimple("BRITEVEX.Machines:MachinesActivity", "BackToLobby"));
            FeatureLogin.WaitUntil(() => _session.Resolve<BRITEVEX.Contracts.GameState.IApplicationStateHolder>().ApplicationState == SF.Common.GameState.ApplicationState.Lobby);
            Assert.NotSame(second, Machine15.Load(_app, _server, _session,
                launch: g => command.Execute(new BRITEVEX.Games.API.GameIcon.GameIconViewModel { GameModel = g })));
        }

        /// <summary>A level-up pushed after a spin in a machine shows the machine it unlocks (downloaded, so it can be
        /// played now); its play button launches it from the unlock popup, and it is loaded in place of the machine
        /// played.</summary>
        [Fact]
        public async System.Threading.Tasks.Task TheUnlockPopupsPlayButtonLaunchesTheMachineItUnlocks()
        {
            // Machine 40 (the default set's level-up popup) is played at level 12; machine 17, downloaded, unlocks at level 13.
            Machine15.WriteContent(_root, 40, "\nscatter/scatter_0/btn:ButtonNode\nscatter/scatter_1/btn:ButtonNode\nscatter/scatter_2/btn:ButtonNode\nreels_free_spin");
            Machine15.WriteContent(_root, 17);
            Start();
            var remoteResources = _app.Container.ResolveNamed<Core.Storage.IDirectory>("RemoteResourcesDirectory");
            Directory.CreateDirectory(remoteResources.Path);
            _package = Path.Combine(remoteResources.Path, "game17.zip");
            File.WriteAllText(_package, "");
            _server.Store("level_up/info", MachinesMoreTests.Level(12, 40));
            await _session.Resolve<BRITEVEX.Contracts.UserInfo.IUserInfoService>().Refresh();
            _server.Store("lobby", "[{\"id\":17,\"name\":\"New\",\"unlockLevel\":13,\"resourceId\":17,\"isV3\":true}]");
            await _bus.PublishRequest<EventBus.Events.Data.UnitSerializable>("BRITEVEX.Machines", "UpdateMachinesByGroupId",
                new BRITEVEX.Games.Contracts.UpdateMachinesByTypeCommandParams { MachineType = "lobby", WithRetry = false }).Task;
            Machine15.Load(_app, _server, _session, id: 40);
            _server.Store("slots/totalBets", "{\"availableTotalBets\":[100,200,500],\"higherMaxBet\":false}");
            _server.Store("time_bonuses/RoyalSpecialBonus/settings", "{\"bonusWinValue\":3000,\"clubMultiplier\":1,\"prasMultiplier\":1}");
            _server.Store("level_up/level-up", $"{{\"user\":{MachinesMoreTests.Level(13, 0)},\"levelUpRewards\":[{{\"skuId\":0,\"skuData\":{{\"amount\":9000}}}}]}}");
            _server.Enqueue("slots/spin", 200, "{\"spinResult\":{\"viewReels\":[[5,1,5],[6,1,6],[7,1,7],[8,1,8],[9,1,9]],\"totalBet\":100,\"winAmount\":250," +
                "\"linesCount\":20,\"winLines\":[{\"lineId\":0,\"winAmount\":250,\"icons\":[1,1,1,1,1]}],\"features\":[],\"featureStates\":[]},\"features\":{\"jackpot\":{}}," +
                "\"GameResponseDto\":{\"BetInfoDto\":{\"TotalBet\":100}},\"userStatus\":{\"balanceInCoins\":1150}}");
            var stopped = 0;
            using (_bus.SubscribeSimple("BRITEVEX.Machines:MachinesActivity", "SpinStopped", () => Interlocked.Exchange(ref stopped, 1)))
            {
                _app.Host.Run(() => _bus.Publish("BRITEVEX.Machines:SlotActivities", "DoSpin", false));
                FeatureLogin.WaitUntil(() => Volatile.Read(ref stopped) == 1, 30000);
            }
            _server.Push("messaging", $"{{\"id\":\"x1\",\"type\":\"xp-update\",\"payload\":{MachinesMoreTests.Level(12, 100)}}}");
            var screen = ((SF.Common.View.ViewContext)_session.Resolve<BRITEVEX.Orchestrator.Registration.IModulesOrchestrator>().RootViewContext).View;
            BRITEVEX.Machines.UI.Popups.MachineUnlocked.MachineUnlockedPopup popup = null;
            FeatureLogin.WaitUntil(() => (popup = _app.Host.Run(() => FeatureLogin.Find<BRITEVEX.Machines.UI.Popups.MachineUnlocked.MachineUnlockedPopup>(screen))) != null, 30000);
            // The level service's full progress sent the level-up once.
            Assert.Single(_server.RequestsTo("level_up/level-up"));

            // Played now: machine 17 is launched from the unlock popup and loaded.
            object source = null;
            using (_bus.Subscribe<SwitchGameEvent>("BRITEVEX.Shared:Games", "SwitchGame", e => Volatile.Write(ref source, e.Game.LaunchSource?.Source)))
                Machine15.Load(_app, _server, _session, id: 17, launch: _ => FeatureLogin.Find<Monosyne.Scene.V3.Widgets.ButtonNode>(popup, "PlayBtn").Tap());
            Assert.Equal((object)GameLaunchSource.UnlockPopup, Volatile.Read(ref source));
        }

        [Fact]
        public void AMegaWinShowsItsPopupAndThePostWinPopupsAndIsCredited()
        {
            Start();
            LoadMachine15();
            var balance = _app.Host.Run(() => _session.Resolve<BRITEVEX.Contracts.Balance.IBalanceProvider>().Balance.RealBalance);
            // The server's result: a mega win of 5000 on the middle line.
            _server.Enqueue("slots/spin", 200, "{\"winType\":\"MEGA_WIN\",\"spinResult\":{\"viewReels\":[[5,1,5],[6,1,6],[7,1,7],[8,1,8],[9,1,9]],\"totalBet\":100," +
                "\"winAmount\":5000,\"linesCount\":20,\"winLines\":[{\"lineId\":0,\"winAmount\":5000,\"icons\":[1,1,1,1,1]}],\"features\":[],\"featureStates\":[]}," +
                "\"features\":{\"jackpot\":{}},\"GameResponseDto\":{\"BetInfoDto\":{\"TotalBet\":100}},\"userStatus\":{\"balanceInCoins\":" + (balance + 4900) + "}}");
            string winType = null;
            var shown = 0;
            using (_bus.SubscribeDeserializableData<BRITEVEX.SocialLift.Contracts.UserGotBigMegaWinDto>("BRITEVEX.Machines", "UserGotBigMegaWin", d => Volatile.Write(ref winType, d.WinType)))
            using (_bus.SubscribeSimple("BRITEVEX.Machines", "BigMegaWinPopupShown", () => Interlocked.Exchange(ref shown, 1)))
            {
                _app.Host.Run(() => _bus.Publish("BRITEVEX.Machines:SlotActivities", "DoSpin", false));
                FeatureLogin.WaitUntil(() => Volatile.Read(ref winType) != null, 30000);
                Assert.Equal("MegaWin", winType);
                // The mega win popup counts up to the win; a tap anywhere closes it.
                FeatureLogin.WaitUntil(() => _app.Host.Run(() =>
                    FeatureLogin.Find<Monosyne.Scene.V3.BitmapTextNode>(FeatureLogin.Find<MegaWinPopup>(_machineView), "WinAmountTxt")?.TextLineRenderer.Text) == "5,000", 30000);
                _app.Host.Run(() =>
                {
                    foreach (var filter in _app.Resolve<BRITEVEX.Arena.Navigator>().Root.EventFilters.ToList())
                        filter.Handle(new Monosyne.Events.UpEvent());
                });
                FeatureLogin.WaitUntil(() => Volatile.Read(ref shown) == 1, 30000);
            }
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => _session.Resolve<BRITEVEX.Contracts.Balance.IBalanceProvider>().Balance.RealBalance) == balance + 4900, 30000);
        }

        [Fact]
        public void TurboSpinScalesGameTimeWhileAnAllowedMachineIsOpen()
        {
            Start(new[] { GameFeature.TurboSpin }, new Dictionary<string, object>
            {
                ["turbo_spin:speedMultiplier"] = 2.5f,
                ["turbo_spin:included_machines"] = new[] { 15 }
            });
            Assert.Equal(1f, _app.Host.Run(() => _app.Game.TimeScale));
            LoadMachine15();
            Assert.Equal(2.5f, _app.Host.Run(() => _app.Game.TimeScale));
            // Back in the lobby (the machine's scene gone), game time runs at its own speed again.
            _app.Host.Run(() => _bus.PublishSimple("BRITEVEX.Machines:MachinesActivity", "BackToLobby"));
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => _app.Game.TimeScale) == 1f);
        }

        /// <summary>The game API's notices on "BRITEVEX.Machines" (the machine metrics hear them): the machine's start-game
        /// request and answer, a spin's, and a spin the server fails.</summary>
        [Fact]
        public void TheGameApiTellsOfEachStartAndSpinRequestAndOfAFailedOne()
        {
            Start();
            var told = new System.Collections.Concurrent.ConcurrentQueue<string>();
            var notices = new[] { "StartGameRequestIsAboutToBeSent", "StartGameResponseReceived", "StartGameRequestFailed", "SpinRequestIsAboutToBeSent",
                "SpinResponseReceived", "SpinRequestFailed" }.Select(n => _bus.SubscribeDeserializableData<EventStreamBridge.Contracts.SpinResponseReceivedParams>(
                "BRITEVEX.Machines", n, d => told.Enqueue(n + d.MachineId))).ToList();
            LoadMachine15();
            var stopped = 0;
            using (_bus.SubscribeSimple("BRITEVEX.Machines:MachinesActivity", "SpinStopped", () => Interlocked.Exchange(ref stopped, 1)))
            {
                _server.Enqueue("slots/spin", 200, "{\"spinResult\":{\"viewReels\":[[5,1,5],[6,1,6],[7,1,7],[8,1,8],[9,1,9]],\"totalBet\":100,\"winAmount\":0," +
                    "\"linesCount\":20,\"winLines\":[],\"features\":[],\"featureStates\":[]},\"features\":{\"jackpot\":{}},\"GameResponseDto\":{\"BetInfoDto\":{\"TotalBet\":100}}," +
                    "\"userStatus\":{\"balanceInCoins\":900}}");
                _app.Host.Run(() => _bus.Publish("BRITEVEX.Machines:SlotActivities", "DoSpin", false));
                FeatureLogin.WaitUntil(() => Volatile.Read(ref stopped) == 1, 30000);
            }
            _server.Enqueue("slots/spin", 500);
            _app.Host.Run(() => _bus.Publish("BRITEVEX.Machines:SlotActivities", "DoSpin", false));
            FeatureLogin.WaitUntil(() => told.Contains("SpinRequestFailed15"), 30000);
            notices.ForEach(n => n.Dispose());
            Assert.Equal(new[] { "StartGameRequestIsAboutToBeSent15", "StartGameResponseReceived15", "SpinRequestIsAboutToBeSent15", "SpinResponseReceived15",
                "SpinRequestIsAboutToBeSent15", "SpinRequestFailed15" }, told);
        }

        /// <summary>The bottom panel's pay table button opens the machine's pay table.</summary>
        [Fact]
        public void ThePayTableButtonShowsThePayTable()
        {
            // The machine's pay table scene: its pages and buttons.
            Directory.CreateDirectory(Path.Combine(_root, "game15/slot/popups/paytable"));
            File.WriteAllText(Path.Combine(_root, "game15/slot/popups/paytable/scene.object"), "back_to_game:ButtonNode\nnext:ButtonNode\nback:ButtonNode\npages:Monosyne.Scene.V3.ControlNode");
            Start();
            LoadMachine15();
            _app.Host.Run(() => FeatureLogin.Find<Monosyne.Scene.V3.Widgets.ButtonNode>(_machineView, "PayTableBtn").Touch(new Monosyne.Events.UpEvent()));
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<BRITEVEX.Machines.UI.Popups.PaytablePopup>(_machineView)) != null, 30000);
        }

        public void Dispose()
        {
            _app?.Dispose();
            _server.Dispose();
            if (_package != null)
                File.Delete(_package);
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
        }
    }
}
