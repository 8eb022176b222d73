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
            Directory.CreateDirectory(Path.Combine(_root, "Game/Common"));
            File.WriteAllText(Path.Combine(_root, "Game/Common/placeholder.txt"), "");
            Directory.CreateDirectory(Path.Combine(_root, "game15/config"));
            File.WriteAllText(Path.Combine(_root, "game15/config/conf.json"), "{}");
            // The machine's reels config (five reels of three icons, spun as the server's strips say).
            const string spin = "{\"spinSpeed\":10,\"nextSpinDelay\":0,\"directions\":[1,1,1,1,1],\"wins\":{\"linesBlink\":1,\"blinkTime\":10}," +
                "\"spinDuration\":{\"spinStartDelay\":0,\"spinStopDelay\":0,\"startSwingDuration\":0,\"accelerationDuration\":0,\"continueDuration\":0,\"bounceDuration\":0}}";
            File.WriteAllText(Path.Combine(_root, "game15/default_config.json"), "{\"staticConfig\":{\"reels\":[[1,2,3],[1,2,3],[1,2,3],[1,2,3],[1,2,3]]," +
                "\"spinFramerate\":30,\"reelsHeight\":[3,3,3,3,3]},\"regularSpin\":" + spin + ",\"freeSpin\":" + spin + ",\"giftSpin\":" + spin + "," +
                "\"anticipationParameters\":{\"anticipationIcons\":[],\"anticipationReels\":[],\"anticipationMinIconsForWin\":[],\"additionalAnticipationIcons\":[]}}");
            File.WriteAllText(Path.Combine(_root, "game15/config/game_config_15.json"), "{}");
            // Its lines: three across the rows.
            File.WriteAllText(Path.Combine(_root, "game15/config/lines_game_field_0.json"), "{\"LinesHolderID\":\"lines_holder\",\"ReelsColumnsCount\":5," +
                "\"ReelsRowsCount\":3,\"Lines\":[{\"Cells\":[1,1,1,1,1]},{\"Cells\":[0,0,0,0,0]},{\"Cells\":[2,2,2,2,2]}]}");
            // The machine's scenes: blank placeholders (a line names a child the slot's components walk to).
            var scenes = new Dictionary<string, string>
            {
                ["loading/scene.object"] = "",
                ["slot/scene.object"] = "icons_holder/slot_start\nicons_holder/slot_end\nanim_icons_holder\nlines_holder\nanticipators\nanticipators_bg\nslot_bg\nreel_bg",
                ["slot/emotions.object"] = "",
                ["slot/icons.object"] = "",
                ["slot/sounds.object"] = "",
            };
            foreach (var scene in scenes)
            {
                var file = Path.Combine(_root, "game15", scene.Key);
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                File.WriteAllText(file, scene.Value);
            }
            FeatureLogin.WritePlaceholderScenes(_root, "BRITEVEX.Machines");
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            _session = FeatureLogin.LogIn(_app, _server).GetAwaiter().GetResult();
            _app.Resolve<DynamicConfigStore>().Set("stage_data:video_slots_service_path", _server.BaseUrl + "slots/");
            // The slot's in-app messages asked for on its start: none.
            _server.Store("user_messages/trigger", "{\"messages\":[]}");
        }

        private static string Reels(string name, string winLines = "") =>
            "\"" + name + "\":{\"viewReels\":[[1,2,3],[4,5,6],[7,8,9],[1,2,3],[4,5,6]],\"features\":[],\"winLines\":[" + winLines + "]},";

        private void LoadMachine15()
        {
            _server.Enqueue("slots/startGame", 200, "{\"linesCount\":20,\"serviceInfo\":{\"guid\":\"g-1\"},\"bonusGameCompleted\":true," +
                Reels("lastSpinResult") + "\"reelsToSpin\":[[1,2,3,4],[1,2,3,4],[1,2,3,4],[1,2,3,4],[1,2,3,4]],\"freeSpinsReelsToSpin\":[]," +
                "\"configs\":[{\"id\":1,\"featureId\":1,\"featureType\":\"AVAILABLE_TOTAL_BETS\"," +
                "\"values\":{\"totalBets\":[{\"availableTotalBets\":[100,200,500],\"higherMaxBet\":false}]}}]," +
                "\"GameResponseDto\":{\"BetInfoDto\":{\"TotalBet\":100}},\"userStatus\":{\"balanceInCoins\":1000}}");
            var ready = 0;
            var bus = _app.Resolve<IEventBusService>();
            // Heard as the program's machine metrics hear it.
            using (bus.SubscribeDeserializableData<EventStreamBridge.Contracts.SlotGameInfoDto>("BRITEVEX.Machine.SSFF", "MachineReadyForSpin", d => Interlocked.Exchange(ref ready, d.gameId)))
            {
                var game = new GameModel(new MachineModel(new MachineDto { id = 15, name = "m15", resourceId = 15, isV3 = true }), "regular");
                _app.Host.Run(() => bus.Publish("BRITEVEX.Shared:Games", "SwitchGame", new SwitchGameEvent(game, 0)));
                FeatureLogin.WaitUntil(() => Volatile.Read(ref ready) == 15, 30000);
            }
        }

        [Fact]
        public void MachineLoadedFromTheLobbyIsReadyForSpin()
        {
            LoadMachine15();
        }

        [Fact]
        public void ASpinWithABetStopsOnTheServersResultAndCreditsTheWin()
        {
            LoadMachine15();
            var balance = _app.Host.Run(() => _session.Resolve<BRITEVEX.Contracts.Balance.IBalanceProvider>().Balance.RealBalance);
            // The server's result: a win of 250 on the middle line, the balance after it.
            _server.Enqueue("slots/spin", 200, "{\"spinResult\":{\"viewReels\":[[5,1,5],[6,1,6],[7,1,7],[8,1,8],[9,1,9]],\"totalBet\":100,\"winAmount\":250," +
                "\"linesCount\":20,\"winLines\":[{\"lineId\":0,\"winAmount\":250,\"icons\":[1,1,1,1,1]}],\"features\":[],\"featureStates\":[]},\"features\":{\"jackpot\":{}},\"GameResponseDto\":{\"BetInfoDto\":{\"TotalBet\":100}}," +
                "\"userStatus\":{\"balanceInCoins\":" + (balance + 150) + "}}");
            var bus = _app.Resolve<IEventBusService>();
            var started = 0;
            var stopped = 0;
            BRITEVEX.EventBusExtensions.Params.MachineActivity.SpinResponseCoinsData coins = null;
            using (bus.SubscribeSimple("BRITEVEX.Machines:SlotActivities", "Start", () => Interlocked.Exchange(ref started, 1)))
            using (bus.SubscribeSimple("BRITEVEX.Machines:MachinesActivity", "SpinStopped", () => Interlocked.Exchange(ref stopped, 1)))
            using (bus.Subscribe<BRITEVEX.EventBusExtensions.Params.MachineActivity.SpinResponseCoinsData>("BRITEVEX.Machines:MachinesActivity",
                "SpinResponseCoinsReceived", d => Volatile.Write(ref coins, d)))
            {
                _app.Host.Run(() => bus.Publish("BRITEVEX.Machines:SlotActivities", "DoSpin", false));
                // The reels stop on the server's view reels (the spin's stop plan) and the machine tells it.
                FeatureLogin.WaitUntil(() => Volatile.Read(ref coins) != null && Volatile.Read(ref stopped) == 1, 30000);
                Assert.Equal(1, Volatile.Read(ref started));
                Assert.Equal(250, coins.WinAmount);
                Assert.Equal(100, coins.TotalBet);
                FeatureLogin.WaitUntil(() => _app.Host.Run(() => _session.Resolve<BRITEVEX.Contracts.Balance.IBalanceProvider>().Balance.RealBalance) == balance + 150, 30000);
            }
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
