/*
 * Checks that game time speeds up only while a listed machine is open. Each test starts the test
 * server and the app, with the multiplier and machine list given as dynamic config, and signs in a
 * session with the TurboSpin feature. It then publishes machine-open and scene-close events on the
 * bus and reads _app.Game.TimeScale after each one. The server address is set as an environment
 * variable before the app starts and is cleared on disposal.
 */
using System;
using System.Collections.Generic;
using Autofac;
using BRITEVEX.Contracts.Session;
using BRITEVEX.Games.API.Command;
using BRITEVEX.Segmentation.API;
using EventBus;
using EventBus.Extensions;
using Server;
using SF.Common.View;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125's turbo spin in the started program, for a player whose segment has TurboSpin: while a machine of the
    /// configured list is open ("BRITEVEX.Machines:MachinesActivity" Initialized / SceneDeinitialized) game time runs
    /// at the configured multiplier.
    /// </summary>
    [Collection("App")]
    public sealed class TurboSpinTests : IDisposable
    {
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;

        public TurboSpinTests()
        {
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            // The multiplier 2.5 and the one-machine list {42} are the values the assertions below
            // compare against.
            _app = TestApp.Start(dynamicConfig: new Dictionary<string, object>
            {
                ["turbo_spin:speedMultiplier"] = 2.5f,
                ["turbo_spin:included_machines"] = new[] { 42 }
            });
            _session = FeatureLogin.LogIn(_app, _server, LoginMode.Standalone, new[] { GameFeature.TurboSpin }).GetAwaiter().GetResult();
        }

        [Fact]
        public void ScalesGameTimeWhileAnAllowedMachineIsOpen()
        {
            // Machine 7 is not in the list, so time stays at 1. Opening machine 42 gives 2.5, and
            // the SceneDeinitialized event brings it back to 1.
            OpenMachine(7);
            Assert.Equal(1f, _app.Host.Run(() => _app.Game.TimeScale));

            OpenMachine(42);
            Assert.Equal(2.5f, _app.Host.Run(() => _app.Game.TimeScale));

            _app.Host.Run(() => _app.Resolve<IEventBusService>().PublishSimple("BRITEVEX.Machines:MachinesActivity", "SceneDeinitialized"));
            Assert.Equal(1f, _app.Host.Run(() => _app.Game.TimeScale));
        }

        private void OpenMachine(int gameId) => _app.Host.Run(() =>
            _app.Resolve<IEventBusService>().Publish("BRITEVEX.Machines:MachinesActivity", "Initialized",
                new SlotInitializedParams { GameId = gameId, ViewContext = _app.Resolve<IObservableMachineViewContext>().ViewContext }));

        /// <summary>
        /// Disposes the session through Host.Run, then the app, then the server. It clears the
        /// variable last so the next test in the "App" collection starts without it.
        /// </summary>
        public void Dispose()
        {
            _app.Host.Run(() => _session.Dispose());
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
        }
    }
}
