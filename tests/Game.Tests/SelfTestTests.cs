using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.Games.API.Command.LaunchGame;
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
    /// is ready it goes back to the lobby. The machines part, not in the build, is played by a launch command bound here.
    /// </summary>
    [Collection("App")]
    public sealed class SelfTestTests : IDisposable
    {
        private const string Machines = "BRITEVEX.Machines:MachinesActivity";

        private static readonly ConcurrentQueue<LaunchGameParams> Launches = new ConcurrentQueue<LaunchGameParams>();

        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;

        private class LaunchGameCommand : EventBusCommand<LaunchGameParams>
        {
            public LaunchGameCommand(ResponseWithTopic responseWithTopic, IEventBusService busService) : base(responseWithTopic, busService)
            {
            }

            protected override Task ProcessCommand(LaunchGameParams param)
            {
                Launches.Enqueue(param);
                return Task.CompletedTask;
            }
        }

        private class MachinesBinder : BaseCommandBinder
        {
            public MachinesBinder(IEventBusSubscriber subscriber) : base(subscriber)
            {
            }

            public override IEnumerable<CommandBinding> Bindings { get; } =
                new[] { new CommandBinding(Machines, "LaunchGame", typeof(LaunchGameCommand), "LaunchGameDone") };
        }

        public SelfTestTests()
        {
            Launches.Clear();
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start(beforeStart: b =>
            {
                b.RegisterType<LaunchGameCommand>();
                b.RegisterType<MachinesBinder>().As<IEventBusCommandsBinder>().SingleInstance();
            });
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

            bus.PublishSimple("BRITEVEX.Arena", "ArenaReady");
            bus.PublishSimple("SelfTest", "StartMachineMemoryTest");
            bus.PublishSimple("BRITEVEX.Arena", "ArenaReady");
            FeatureLogin.WaitUntil(() => Launches.Count == 1);
            bus.Publish("BRITEVEX.Machines:SlotActivities", "SlotReady", 17);
            FeatureLogin.WaitUntil(() => backToLobby == 1);
            bus.PublishSimple("BRITEVEX.Arena", "ArenaReady");

            FeatureLogin.WaitUntil(() => Launches.Count == 2);
            Assert.Equal(new[] { 382, 17 }, Launches.Select(l => l.GameIconViewModel.GameModel.GameId));
            Assert.All(Launches, l => Assert.Equal(GameLaunchSource.ElevatorMachineGame, l.LaunchSource));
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
