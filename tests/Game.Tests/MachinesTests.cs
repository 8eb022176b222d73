using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Autofac;
using BRITEVEX.Games.API.Events;
using BRITEVEX.Games.API.Model;
using BRITEVEX.Machines.Networking.API;
using DynamicConfig;
using EventBus;
using EventBus.Extensions;
using Server;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The machines in the running program: the lobby's "BRITEVEX.Shared:Games"/"SwitchGame" loads a machine by its game
    /// id into its own scope (064's slot root controller, with 126's machine table).
    /// </summary>
    [Collection("App")]
    public sealed class MachinesTests : IDisposable
    {
        private readonly string _root = Path.Combine(Path.GetTempPath(), "machines-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;

        public MachinesTests()
        {
            // The machines' common content the app ships, and machine 40's package (V3: a folder), blank placeholders.
            Directory.CreateDirectory(Path.Combine(_root, "Game/Common"));
            File.WriteAllText(Path.Combine(_root, "Game/Common/placeholder.txt"), "");
            Directory.CreateDirectory(Path.Combine(_root, "game40/config"));
            File.WriteAllText(Path.Combine(_root, "game40/config/conf.json"), "{}");
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            _session = FeatureLogin.LogIn(_app, _server).GetAwaiter().GetResult();
        }

        private static string Reels(string name) => "\"" + name + "\":{\"viewReels\":[[1,2,3],[4,5,6],[7,8,9],[1,2,3],[4,5,6]],\"features\":[],\"winLines\":[]},";

        private static GameModel Machine(int id) =>
            new GameModel(new MachineModel(new MachineDto { id = id, name = "m" + id, resourceId = id, isV3 = true }), "regular");

        [Fact]
        public void TheLobbyLoadsAMachineByItsGameIdIntoItsOwnScope()
        {
            var scopes = new List<ILifetimeScope>();
            _session.ChildLifetimeScopeBeginning += (sender, e) => { lock (scopes) scopes.Add(e.LifetimeScope); };
            var bound = 0;
            var bus = _app.Resolve<IEventBusService>();
            using (bus.SubscribeSimple("StartStopSlot", "SlotRootControllerBindedToTag", () => Interlocked.Increment(ref bound)))
            {
                _app.Host.Run(() => bus.Publish("BRITEVEX.Shared:Games", "SwitchGame", new SwitchGameEvent(Machine(40), 0)));
                FeatureLogin.WaitUntil(() => { lock (scopes) return scopes.Any(s => Equals(s.Tag, 40)); });
                FeatureLogin.WaitUntil(() => Volatile.Read(ref bound) == 1);
            }
            // The machine's scope holds machine 40's own registrations (its slot bootstrapper ran with its slot data).
            ILifetimeScope machine;
            lock (scopes) machine = scopes.Single(s => Equals(s.Tag, 40));
            FeatureLogin.WaitUntil(() => machine.IsRegistered<GameModel>());
            Assert.Equal(40, machine.Resolve<GameModel>().GameId);
        }

        [Fact]
        public void AMachinesGameApiStartsTheGameOnTheGameServer()
        {
            _app.Resolve<DynamicConfigStore>().Set("stage_data:video_slots_service_path", _server.BaseUrl + "slots/");
            _server.Enqueue("slots/startGame", 200, "{\"linesCount\":20,\"serviceInfo\":{\"guid\":\"g-1\"},\"bonusGameCompleted\":true," + Reels("lastSpinResult") +
                "\"reelsToSpin\":[[1,2,3,4],[1,2,3,4],[1,2,3,4],[1,2,3,4],[1,2,3,4]],\"freeSpinsReelsToSpin\":[]," +
                "\"GameResponseDto\":{\"BetInfoDto\":{\"TotalBet\":100}}}");
            _server.Enqueue("slots/spin", 200, "{" + Reels("spinResult") + "\"features\":{\"jackpot\":{}},\"GameResponseDto\":{\"BetInfoDto\":{\"TotalBet\":100}}}");
            var scopes = new List<ILifetimeScope>();
            _session.ChildLifetimeScopeBeginning += (sender, e) => { lock (scopes) scopes.Add(e.LifetimeScope); };
            var bus = _app.Resolve<IEventBusService>();
            _app.Host.Run(() => bus.Publish("BRITEVEX.Shared:Games", "SwitchGame", new SwitchGameEvent(Machine(40), 0)));
            FeatureLogin.WaitUntil(() => { lock (scopes) return scopes.Any(s => Equals(s.Tag, 40)); });
            ILifetimeScope machine;
            lock (scopes) machine = scopes.Single(s => Equals(s.Tag, 40));
            FeatureLogin.WaitUntil(() => machine.IsRegistered<GameModel>());

            // The machine's game API (as its start-game request command asks it) sends the start-game request with the
            // session's ids, and the machine session's service info from its answer goes with the spin after it.
            var api = machine.Resolve<IGameApi>();
            // (The answer's conversion and validation past the session's service info need its total bets config: not
            // reached yet.)
            var startGame = api.StartGame(40);
            FeatureLogin.WaitUntil(() => startGame.IsCompleted);
            var start = _server.RequestsTo("slots/startGame").Single();
            Assert.Contains("gameTypeId=40", start.Body);
            Assert.Contains("sessionId=s-1", start.Body);
            api.Spin(40, 20, 100).GetAwaiter().GetResult();
            Assert.Contains("g-1", _server.RequestsTo("slots/spin").Single().Body);
        }

        [Fact]
        public void AMachinesStartGameAnswerGivesItsAvailableTotalBets()
        {
            _app.Resolve<DynamicConfigStore>().Set("stage_data:video_slots_service_path", _server.BaseUrl + "slots/");
            // The answer's "AVAILABLE_TOTAL_BETS" config lists the machine's total bets ("totalBets" values).
            _server.Enqueue("slots/startGame", 200, "{\"linesCount\":20,\"serviceInfo\":{\"guid\":\"g-1\"},\"bonusGameCompleted\":true," +
                Reels("lastSpinResult") + "\"reelsToSpin\":[[1,2,3,4],[1,2,3,4],[1,2,3,4],[1,2,3,4],[1,2,3,4]],\"freeSpinsReelsToSpin\":[]," +
                "\"configs\":[{\"id\":1,\"featureId\":1,\"featureType\":\"AVAILABLE_TOTAL_BETS\"," +
                "\"values\":{\"totalBets\":[{\"availableTotalBets\":[500,100,200],\"higherMaxBet\":false}]}}]," +
                "\"GameResponseDto\":{\"BetInfoDto\":{\"TotalBet\":100}}}");
            var scopes = new List<ILifetimeScope>();
            _session.ChildLifetimeScopeBeginning += (sender, e) => { lock (scopes) scopes.Add(e.LifetimeScope); };
            var bus = _app.Resolve<IEventBusService>();
            _app.Host.Run(() => bus.Publish("BRITEVEX.Shared:Games", "SwitchGame", new SwitchGameEvent(Machine(40), 0)));
            FeatureLogin.WaitUntil(() => { lock (scopes) return scopes.Any(s => Equals(s.Tag, 40)); });
            ILifetimeScope machine;
            lock (scopes) machine = scopes.Single(s => Equals(s.Tag, 40));
            FeatureLogin.WaitUntil(() => machine.IsRegistered<GameModel>());

            // As the slot preloader does: the answer passes the machine's start-game checks, and its bet manager takes the
            // machine's total bets from it.
            var startGame = machine.Resolve<IGameApi>().StartGame(40);
            FeatureLogin.WaitUntil(() => startGame.IsCompleted, 30000);
            Assert.False(startGame.IsFaulted, startGame.Exception?.ToString());
            var betManager = machine.Resolve<BRITEVEX.Machines.BetManager>();
            _app.Host.Run(() =>
            {
                betManager.CreateAlgorithm();
                betManager.Initialize(startGame.Result, 40);
            });
            Assert.Equal(new[] { 100d, 200d, 500d }, betManager.TotalBets);
            Assert.Equal(500d, betManager.MaxTotalBet);
        }

        public void Dispose()
        {
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
        }
    }
}
