using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.Games.API.Events;
using BRITEVEX.Games.API.Games;
using BRITEVEX.Games.API.Model;
using BRITEVEX.Orchestrator.Registration;
using EventBus;
using EventBus.Extensions;
using EventBus.Extensions.Commands;
using Server;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125/SelfTest in the running program: the module the signed-in session starts runs the machine memory test on
    /// "SelfTest"/StartMachineMemoryTest: each time the arena is ready it launches the machine, and each time a machine
    /// is ready it goes back to the lobby. Its launch goes to the machines activity, which asks for the game.
    /// </summary>
    [Collection("App")]
    public sealed class SelfTestTests : IDisposable
    {
        private const string Machines = "BRITEVEX.Machines:MachinesActivity";

        private readonly ConcurrentQueue<GameModel> _launches = new ConcurrentQueue<GameModel>();

        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;

        public SelfTestTests()
        {
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            // The machines activity's launch asks for the game (the lobby's machines host loads it).
            _app.Resolve<IEventBusService>().Subscribe<SwitchGameEvent>("BRITEVEX.Shared:Games", "SwitchGame", e => _launches.Enqueue(e.Game));
            _session = FeatureLogin.LogIn(_app, _server).GetAwaiter().GetResult();
            var orchestrator = _app.Resolve<ModulesOrchestrator>();
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => orchestrator.GetByTag("SelfTestMachineController")) != null);
        }

        [Fact]
        public void CyclesTheMachineBetweenTheArenaAndTheLobbyOnceStarted()
        {
            _app.Resolve<IGamesProvider>().GamesRepository.UpdateMachinesByType(new[]
            {
                new MachineModel(new MachineDto { id = 382, name = "Machine 382" }),
                new MachineModel(new MachineDto { id = 17, name = "Machine 17" })
            }, MachineType.Lobby);
            var bus = _app.Resolve<IEventBusService>();
            var backToLobby = 0;
            using var subscription = bus.SubscribeSimple(Machines, "BackToLobby", () => backToLobby++);

            bus.PublishSimple("SelfTest", "StartMachineMemoryTest");
            bus.PublishSimple("BRITEVEX.Arena", "ArenaReady");
            FeatureLogin.WaitUntil(() => _launches.Count == 1);
            bus.Publish("BRITEVEX.Machines:SlotActivities", "SlotReady", 17);
            FeatureLogin.WaitUntil(() => backToLobby == 1);
            bus.PublishSimple("BRITEVEX.Arena", "ArenaReady");

            FeatureLogin.WaitUntil(() => _launches.Count == 2);
            Assert.Equal(new[] { 382, 17 }, _launches.Select(l => l.GameId));
            Assert.All(_launches, l => Assert.Equal(GameLaunchSource.ElevatorMachineGame, l.LaunchSource.Source));
        }

        public void Dispose()
        {
            _app.Host.Run(() => _session.Dispose());
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
        }
    }
}
