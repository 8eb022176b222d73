using System;
using System.IO;
using System.Threading;
using Autofac;
using DynamicConfig;
using EventBus;
using EventBus.Extensions;
using Server;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Machine 430 (126/Game430, a multi-engine feature-manager machine) loaded from the lobby's "BRITEVEX.Shared:Games"/"SwitchGame"
    /// and spun, as MachinesMoreTests loads the feature-manager machines.
    /// </summary>
    [Collection("App")]
    public sealed class Machine430Tests : IDisposable
    {
        private readonly string _root = Path.Combine(Path.GetTempPath(), "machine-430-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;

        public Machine430Tests()
        {
            // Its fields' cells and holders, as MachinesMoreTests writes a feature-manager machine's; the scenes its components load.
            Machine15.WriteContent(_root, 430, MachinesMoreTests.FieldNodes);
            // Each of these scenes becomes an empty file under game430/slot, with its folders
            // created first, so the machine's components have a scene to load.
            foreach (var scene in new[] { "icons/icons", "sounds/sounds", "sounds/background/scene", "panels/jackpotpanel/scene" })
            {
                var file = Path.Combine(_root, "game430/slot", scene + ".object");
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                File.WriteAllText(file, "");
            }
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            _session = FeatureLogin.LogIn(_app, _server).GetAwaiter().GetResult();
            _app.Resolve<DynamicConfigStore>().Set("stage_data:video_slots_service_path", _server.BaseUrl + "slots/");
            _server.Store("user_messages/trigger", "{\"messages\":[]}");
        }

        [Fact]
        public void Machine430IsLoadedFromTheLobbyAndSpun()
        {
            // Waits until "MachineReadyForSpin" carries id 430, after a start answer with a
            // balance of 1000.
            Machine15.Load(_app, _server, _session, id: 430);
            var balance = _app.Host.Run(() => _session.Resolve<BRITEVEX.Contracts.Balance.IBalanceProvider>().Balance.RealBalance);
            // The answer's balance is the read balance plus 150, the win of 250 less the bet of
            // 100; for example, 1000 becomes 1150.
            _server.Enqueue("slots/spin", 200, "{\"spinResult\":{\"viewReels\":[[5,1,5],[6,1,6],[7,1,7],[8,1,8],[9,1,9]],\"totalBet\":100,\"winAmount\":250," +
                "\"linesCount\":20,\"winLines\":[{\"lineId\":0,\"winAmount\":250,\"icons\":[1,1,1,1,1]}],\"features\":[],\"featureStates\":[]},\"features\":{\"jackpot\":{}}," +
                "\"GameResponseDto\":{\"BetInfoDto\":{\"TotalBet\":100}},\"userStatus\":{\"balanceInCoins\":" + (balance + 150) + "}}");
            var bus = _app.Resolve<IEventBusService>();
            var stopped = 0;
            using (bus.SubscribeSimple("BRITEVEX.Machines:MachinesActivity", "SpinStopped", () => Interlocked.Exchange(ref stopped, 1)))
            {
                _app.Host.Run(() => bus.Publish("BRITEVEX.Machines:SlotActivities", "DoSpin", false));
                FeatureLogin.WaitUntil(() => Volatile.Read(ref stopped) == 1, 30000);
            }
            // Stopped reels alone do not show the answer's balance was applied, so the test waits
            // for it on the host.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => _session.Resolve<BRITEVEX.Contracts.Balance.IBalanceProvider>().Balance.RealBalance) == balance + 150, 30000);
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
