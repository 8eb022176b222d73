using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Autofac;
using BRITEVEX.Games.API.Events;
using BRITEVEX.Games.API.Model;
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

        public void Dispose()
        {
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
        }
    }
}
