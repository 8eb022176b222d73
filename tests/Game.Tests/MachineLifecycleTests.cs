using System;
using System.Collections.Generic;
using System.IO;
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
    /// A machine's life in the running program, past its first spin: machine 15 (MachineSpinTests' content and start-game
    /// answer) left for the lobby through "BRITEVEX.Machines:MachinesActivity", its big wins, turbo spin while it is open.
    /// </summary>
    [Collection("App")]
    public sealed class MachineLifecycleTests : IDisposable
    {
        private readonly string _root = Path.Combine(Path.GetTempPath(), "machine-lifecycle-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;
        private readonly IEventBusService _bus;

        public MachineLifecycleTests()
        {
            const string spin = "{\"spinSpeed\":10,\"nextSpinDelay\":0,\"directions\":[1,1,1,1,1],\"wins\":{\"linesBlink\":1,\"blinkTime\":10}," +
                "\"spinDuration\":{\"spinStartDelay\":0,\"spinStopDelay\":0,\"startSwingDuration\":0,\"accelerationDuration\":0,\"continueDuration\":0,\"bounceDuration\":0}}";
            var files = new Dictionary<string, string>
            {
                ["Game/Common/placeholder.txt"] = "",
                ["game15/config/conf.json"] = "{}",
                ["game15/config/game_config_15.json"] = "{}",
                ["game15/default_config.json"] = "{\"staticConfig\":{\"reels\":[[1,2,3],[1,2,3],[1,2,3],[1,2,3],[1,2,3]],\"spinFramerate\":30," +
                    "\"reelsHeight\":[3,3,3,3,3]},\"regularSpin\":" + spin + ",\"freeSpin\":" + spin + ",\"giftSpin\":" + spin + ",\"anticipationParameters\":" +
                    "{\"anticipationIcons\":[],\"anticipationReels\":[],\"anticipationMinIconsForWin\":[],\"additionalAnticipationIcons\":[]}}",
                ["game15/config/lines_game_field_0.json"] = "{\"LinesHolderID\":\"lines_holder\",\"ReelsColumnsCount\":5,\"ReelsRowsCount\":3," +
                    "\"Lines\":[{\"Cells\":[1,1,1,1,1]},{\"Cells\":[0,0,0,0,0]},{\"Cells\":[2,2,2,2,2]}]}",
                ["game15/loading/scene.object"] = "",
                ["game15/slot/scene.object"] = "icons_holder/slot_start\nicons_holder/slot_end\nanim_icons_holder\nlines_holder\nanticipators\nanticipators_bg\nslot_bg\nreel_bg",
                ["game15/slot/emotions.object"] = "",
                ["game15/slot/icons.object"] = "",
                ["game15/slot/sounds.object"] = "",
            };
            foreach (var file in files)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(_root, file.Key)));
                File.WriteAllText(Path.Combine(_root, file.Key), file.Value);
            }
            FeatureLogin.WritePlaceholderScenes(_root, "BRITEVEX.Machines");
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            _session = FeatureLogin.LogIn(_app, _server).GetAwaiter().GetResult();
            _app.Resolve<DynamicConfigStore>().Set("stage_data:video_slots_service_path", _server.BaseUrl + "slots/");
            _server.Store("user_messages/trigger", "{\"messages\":[]}");
            _bus = _app.Resolve<IEventBusService>();
        }

        /// <summary>Machine 15 loaded from the lobby, as in MachineSpinTests; gives its scope once it is ready for spin.</summary>
        private ILifetimeScope LoadMachine15()
        {
            _server.Enqueue("slots/startGame", 200, "{\"linesCount\":20,\"serviceInfo\":{\"guid\":\"g-1\"},\"bonusGameCompleted\":true," +
                "\"lastSpinResult\":{\"viewReels\":[[1,2,3],[4,5,6],[7,8,9],[1,2,3],[4,5,6]],\"features\":[],\"winLines\":[]}," +
                "\"reelsToSpin\":[[1,2,3,4],[1,2,3,4],[1,2,3,4],[1,2,3,4],[1,2,3,4]],\"freeSpinsReelsToSpin\":[],\"configs\":[{\"id\":1,\"featureId\":1," +
                "\"featureType\":\"AVAILABLE_TOTAL_BETS\",\"values\":{\"totalBets\":[{\"availableTotalBets\":[100,200,500],\"higherMaxBet\":false}]}}]," +
                "\"GameResponseDto\":{\"BetInfoDto\":{\"TotalBet\":100}},\"userStatus\":{\"balanceInCoins\":1000}}");
            ILifetimeScope scope = null;
            var ready = 0;
            EventHandler<Autofac.Core.Lifetime.LifetimeScopeBeginningEventArgs> beginning = (s, e) =>
            {
                if (Equals(e.LifetimeScope.Tag, 15)) Volatile.Write(ref scope, e.LifetimeScope);
            };
            _session.ChildLifetimeScopeBeginning += beginning;
            using (_bus.SubscribeDeserializableData<EventStreamBridge.Contracts.SlotGameInfoDto>("BRITEVEX.Machine.SSFF", "MachineReadyForSpin", d => Interlocked.Exchange(ref ready, d.gameId)))
            {
                var game = new GameModel(new MachineModel(new MachineDto { id = 15, name = "m15", resourceId = 15, isV3 = true }), "regular");
                _app.Host.Run(() => _bus.Publish("BRITEVEX.Shared:Games", "SwitchGame", new SwitchGameEvent(game, 0)));
                FeatureLogin.WaitUntil(() => Volatile.Read(ref ready) == 15, 30000);
            }
            _session.ChildLifetimeScopeBeginning -= beginning;
            return Volatile.Read(ref scope);
        }

        [Fact]
        public void BackToLobbyDisposesTheMachinesScopeAndAnotherMachineLoadsAfter()
        {
            var machine = LoadMachine15();
            var loaded = 0;
            var unloaded = 0;
            using (_bus.SubscribeSimple("BRITEVEX.Machines:MachinesActivity", "Unloaded", () => Interlocked.Increment(ref unloaded)))
            using (_bus.SubscribeSimple("BRITEVEX.Machines:MachinesActivity", "Loaded", () => Interlocked.Increment(ref loaded)))
            {
                // Stopped and unloaded (as for a bonus game), loaded and restarted: the machine stays.
                _app.Host.Run(() => _bus.PublishSimple("BRITEVEX.Machines:MachinesActivity", "Stop"));
                _app.Host.Run(() => _bus.PublishSimple("BRITEVEX.Machines:MachinesActivity", "Unload"));
                _app.Host.Run(() => _bus.PublishSimple("BRITEVEX.Machines:MachinesActivity", "Load"));
                _app.Host.Run(() => _bus.PublishSimple("BRITEVEX.Machines:MachinesActivity", "Restart"));
                FeatureLogin.WaitUntil(() => Volatile.Read(ref unloaded) == 1 && Volatile.Read(ref loaded) == 1);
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
            // The lobby loads the next machine in a new scope.
            Assert.NotSame(machine, LoadMachine15());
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
