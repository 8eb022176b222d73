using System;
using System.Collections.Generic;
using ArtEngine.Base.ArtEngine.Loader;
using Autofac;
using BRITEVEX.MAAS.Machines.Components;
using BRITEVEX.Machines.Bind;
using BRITEVEX.Machines.Composition;
using BRITEVEX.Machines.MfeSlotGames.Game13487.Components;
using BRITEVEX.Machines.MfeSlotGames.Game13488;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Components.Infra;
using Server;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The multi-engine machines of the machine tables in the signed-in program (as MachineTablesTests builds a machine):
    /// the MFE machines 13487 and 13488 with the components that report the end of their spin sessions, and the MAAS
    /// machine 526 with the state machine that spins through its server pipes (526 and 13487 are loaded from the lobby and spun in
    /// MachinesMoreTests, 13488 in MfeSlotTests).
    /// </summary>
    [Collection("App")]
    public sealed class MaasMachineTests : IDisposable
    {
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;

        public MaasMachineTests()
        {
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            _session = FeatureLogin.LogIn(_app, _server).GetAwaiter().GetResult();
        }

        [Fact]
        public void TheMfeAndMaasMachinesAreBuiltByTheirNumbersWithTheirSessionEndAndRouteComponents()
        {
            // What a machine's scope gives the machine tables, as in MachineTablesTests.
            using (var machine = _session.BeginLifetimeScope(b =>
                   {
                       b.RegisterType<ComponentFactory>();
                       b.RegisterType<SlotContextInitializer>().As<ISlotContextInitializer>();
                       b.RegisterType<ConfigLoader>();
                   }))
            {
                var machines = new CompositePririTix(machine.ResolveNamed<IEnumerable<IPririTix>>("PririTix"));

                // The multi-engine composition no longer throws in Replace (it did for every multi-engine machine).
                Assert.Contains(machines.GetSlotData(13487).ComponentsTypes, c => c.Type == typeof(HappyLionCrackItMfeEndSessionComponent));
                Assert.Contains(machines.GetSlotData(13488).ComponentsTypes, c => c.Type == typeof(ChasingFirefliesMfeEndSessionComponent));
                Assert.Contains(machines.GetSlotData(526).ComponentsTypes, c => c.Type == typeof(MaasMultiEngineGameStateMachineWithFeatureManagerComponent));
                // Its feature builder takes the slot's IJackpot, which no code-composed set gave (the data-driven set now does).
                Assert.Contains(machines.GetSlotData(526).ComponentsTypes, c => c.Type == typeof(BRITEVEX.Machines.Networking.Components.JackpotComponent) &&
                                                                               c.BaseType == typeof(BRITEVEX.Machines.Networking.Interfaces.IJackpot));
            }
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
