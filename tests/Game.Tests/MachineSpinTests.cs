using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Autofac;
using BRITEVEX.Games.API.Events;
using BRITEVEX.Games.API.Model;
using DynamicConfig;
using EventBus;
using EventBus.Extensions;
using Server;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// A machine's first spin in the running program: machine 15 (the plain default set) loaded from the lobby's
    /// "BRITEVEX.Shared:Games"/"SwitchGame", its start-game answer and spins queued on the game server stand-in.
    /// </summary>
    [Collection("App")]
    public sealed class MachineSpinTests : IDisposable
    {
        private readonly string _root = Path.Combine(Path.GetTempPath(), "machine-spin-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;

        public MachineSpinTests()
        {
            // The content is written before the app starts so the program finds it under the
            // content root.
            Machine15.WriteContent(_root);
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            _session = FeatureLogin.LogIn(_app, _server).GetAwaiter().GetResult();
            _app.Resolve<DynamicConfigStore>().Set("stage_data:video_slots_service_path", _server.BaseUrl + "slots/");
            // The slot's in-app messages asked for on its start: none.
            _server.Store("user_messages/trigger", "{\"messages\":[]}");
        }

        private void LoadMachine15() => Machine15.Load(_app, _server, _session);

        [Fact]
        public void MachineLoadedFromTheLobbyIsReadyForSpin()
        {
            // There are no assertions here; the test passes when Machine15.Load returns without
            // throwing.
            LoadMachine15();
        }

        [Fact]
        public void ASpinWithABetStopsOnTheServersResultAndCreditsTheWin()
        {
            LoadMachine15();
            // The balance is read through the host before the spin, as the base for the queued
            // answer's balanceInCoins.
            var balance = _app.Host.Run(() => _session.Resolve<BRITEVEX.Contracts.Balance.IBalanceProvider>().Balance.RealBalance);
            // The server's result: a win of 250 on the middle line, the balance after it.
            _server.Enqueue("slots/spin", 200, "{\"spinResult\":{\"viewReels\":[[5,1,5],[6,1,6],[7,1,7],[8,1,8],[9,1,9]],\"totalBet\":100,\"winAmount\":250," +
                "\"linesCount\":20,\"winLines\":[{\"lineId\":0,\"winAmount\":250,\"icons\":[1,1,1,1,1]}],\"features\":[],\"featureStates\":[]},\"features\":{\"jackpot\":{}},\"GameResponseDto\":{\"BetInfoDto\":{\"TotalBet\":100}}," +
                "\"userStatus\":{\"balanceInCoins\":" + (balance + 150) + "}}");
            var bus = _app.Resolve<IEventBusService>();
            // Ints rather than bools so the handlers can set them with Interlocked.Exchange while
            // the wait loop reads them.
            var started = 0;
            var stopped = 0;
            // Written by its handler with Volatile.Write and read with Volatile.Read, so the
            // polling loop sees the value.
            BRITEVEX.EventBusExtensions.Params.MachineActivity.SpinResponseCoinsData coins = null;
            using (bus.SubscribeSimple("BRITEVEX.Machines:SlotActivities", "Start", () => Interlocked.Exchange(ref started, 1)))
            using (bus.SubscribeSimple("BRITEVEX.Machines:MachinesActivity", "SpinStopped", () => Interlocked.Exchange(ref stopped, 1)))
            using (bus.Subscribe<BRITEVEX.EventBusExtensions.Params.MachineActivity.SpinResponseCoinsData>("BRITEVEX.Machines:MachinesActivity",
                "SpinResponseCoinsReceived", d => Volatile.Write(ref coins, d)))
            {
                _app.Host.Run(() => bus.Publish("BRITEVEX.Machines:SlotActivities", "DoSpin", false));
                // The reels stop on the server's view reels (the spin's stop plan) and the machine tells it.
                FeatureLogin.WaitUntil(() => Volatile.Read(ref coins) != null && Volatile.Read(ref stopped) == 1, 30000);
                // By the time the spin has stopped, Start must have been published.
                Assert.Equal(1, Volatile.Read(ref started));
                // WinAmount 250 and TotalBet 100 are the queued answer's values.
                Assert.Equal(250, coins.WinAmount);
                Assert.Equal(100, coins.TotalBet);
                // A bet of 100 and a win of 250 leave the balance 150 higher; from 1000 it must
                // reach 1150, the queued balanceInCoins.
                FeatureLogin.WaitUntil(() => _app.Host.Run(() => _session.Resolve<BRITEVEX.Contracts.Balance.IBalanceProvider>().Balance.RealBalance) == balance + 150, 30000);
            }
        }

        public void Dispose()
        {
            // The app is disposed before the server it calls.
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
        }
    }
}
