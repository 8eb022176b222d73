using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Autofac;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.Games.API.Events;
using BRITEVEX.Games.API.Model;
using BRITEVEX.Machines.UI.Popups;
using DynamicConfig;
using EventBus;
using EventBus.Extensions;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Server;
using SF.Common.View;
using BRITEVEX.Orchestrator.Registration;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Free spins and bonus games inside a machine in the running program: machine 15 loaded from the lobby as in
    /// MachineSpinTests, the spins that start them and the free spins queued on the game server stand-in.
    /// </summary>
    [Collection("App")]
    public sealed class MachineFreeSpinsTests : IDisposable
    {
        private readonly string _root = Path.Combine(Path.GetTempPath(), "machine-free-spins-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;

        public MachineFreeSpinsTests()
        {
            Machine15.WriteContent(_root);
            // Machine 40 (as MachinesMoreTests writes it), with its free spins' background sound.
            Machine15.WriteContent(_root, 40, "\nscatter/scatter_0/btn:ButtonNode\nscatter/scatter_1/btn:ButtonNode\nscatter/scatter_2/btn:ButtonNode\nreels_free_spin/bg:Monosyne.Scene.V3.SoundPlayerNode");
            // The mini-game's win popup names the total win's text the test reads.
            File.WriteAllText(Path.Combine(_root, "game15/bonus/win/scene.object"), "pages/total_win_text:Monosyne.Scene.V3.BitmapTextNode");
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            _session = FeatureLogin.LogIn(_app, _server).GetAwaiter().GetResult();
            _app.Resolve<DynamicConfigStore>().Set("stage_data:video_slots_service_path", _server.BaseUrl + "slots/");
            _server.Store("user_messages/trigger", "{\"messages\":[]}");
        }

        private void LoadMachine15() => Machine15.Load(_app, _server, _session);

        /// <summary>The bet an answer is for.</summary>
        private const string Bet = "\"GameResponseDto\":{\"BetInfoDto\":{\"TotalBet\":100}}";

        /// <summary>A spin's answer: its result's own fields (free spins, scatter, wins) and the balance after it.</summary>
        private void EnqueueSpin(string result, double balance) =>
            _server.Enqueue("slots/spin", 200, "{\"spinResult\":{\"viewReels\":[[5,1,5],[6,1,6],[7,1,7],[8,1,8],[9,1,9]],\"totalBet\":100,\"linesCount\":20," +
                "\"features\":[],\"featureStates\":[]," + result + "},\"features\":{\"jackpot\":{}},\"GameResponseDto\":{\"BetInfoDto\":{\"TotalBet\":100}}," +
                "\"userStatus\":{\"balanceInCoins\":" + balance + "}}");

        private T WaitForPopup<T>(AbstractNode root, string id = null) where T : AbstractNode
        {
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<T>(root, id)) != null, 30000);
            return _app.Host.Run(() => FeatureLogin.Find<T>(root, id));
        }

        [Fact]
        public void ASpinThatGrantsFreeSpinsPlaysThemFromTheServersAnswersAndCreditsTheirWin()
        {
            LoadMachine15();
            var balance = _app.Host.Run(() => _session.Resolve<IBalanceProvider>().Balance.RealBalance);
            // The regular spin that grants two free spins (a free-spins scatter), then the two free spins: 40 and 60 won.
            EnqueueSpin("\"winAmount\":0,\"winLines\":[],\"scatter\":true,\"scatterType\":\"FREE_SPINS\",\"freeSpins\":2,\"totalFreeSpins\":2", balance - 100);
            EnqueueSpin("\"winAmount\":40,\"winLines\":[{\"lineId\":0,\"winAmount\":40,\"icons\":[1,1,1,1,1]}],\"freeSpins\":1,\"totalFreeSpins\":2,\"freeSpinsAmount\":40", balance - 60);
            EnqueueSpin("\"winAmount\":60,\"winLines\":[{\"lineId\":0,\"winAmount\":60,\"icons\":[1,1,1,1,1]}],\"freeSpins\":0,\"totalFreeSpins\":2,\"freeSpinsAmount\":100", balance);
            var bus = _app.Resolve<IEventBusService>();
            var root = ((ViewContext)_session.Resolve<IModulesOrchestrator>().RootViewContext).View;
            var freeSpins = 0;
            var idle = 0;
            using (bus.SubscribeSimple("BRITEVEX.Machines:MachinesActivity", "FreeSpinStarted", () => Interlocked.Increment(ref freeSpins)))
            using (bus.SubscribeSimple("BRITEVEX.Machines:MachinesActivity", "OnEnteringIdle", () => Interlocked.Increment(ref idle)))
            {
                _app.Host.Run(() => bus.Publish("BRITEVEX.Machines:SlotActivities", "DoSpin", false));

                // The start free-spins popup tells the spins won; the machine waits on it.
                var start = WaitForPopup<StartFreeSpinPopup>(root);
                Assert.Equal("2", _app.Host.Run(() => FeatureLogin.Find<BitmapTextNode>(start, "freespin_text").TextLineRenderer.Text));
                Assert.Equal(0, Volatile.Read(ref freeSpins));
                _app.Host.Run(() => FeatureLogin.Find<ButtonNode>(start, "start").Tap());

                // The two free spins play by themselves from the server's answers; the end popup tells their total win.
                var end = WaitForPopup<EndFreeSpinPopup>(root);
                Assert.Equal(2, Volatile.Read(ref freeSpins));
                Assert.Equal("100", _app.Host.Run(() => FeatureLogin.Find<BitmapTextNode>(end, "total_win_text").TextLineRenderer.Text));
                Assert.Equal("2", _app.Host.Run(() => FeatureLogin.Find<BitmapTextNode>(end, "spins_win_text").TextLineRenderer.Text));
                Assert.Equal(balance, _app.Host.Run(() => _session.Resolve<IBalanceProvider>().Balance.RealBalance));
                var idleBefore = Volatile.Read(ref idle);
                _app.Host.Run(() => FeatureLogin.Find<ButtonNode>(end, "back_to_game").Tap());

                // Back to regular spins.
                FeatureLogin.WaitUntil(() => Volatile.Read(ref idle) > idleBefore, 30000);
            }
        }

        [Fact]
        public void ASpinThatTriggersTheBonusGameRunsItAndTheSlotGetsItsResultBack()
        {
            LoadMachine15();
            var balance = _app.Host.Run(() => _session.Resolve<IBalanceProvider>().Balance.RealBalance);
            // The spin that triggers the machine's bonus game, the game's start, the dragon picked and the row's pick that
            // closes it with 250 won.
            EnqueueSpin("\"winAmount\":0,\"winLines\":[],\"bonus\":true,\"bonusChoosenRoom\":0", balance - 100);
            _server.Enqueue("slots/startBonusGame", 200, "{\"bonusState\":\"OPEN\",\"bonusUniqueId\":7,\"totalbet\":100," + Bet + "}");
            _server.Enqueue("slots/bonusChoose", 200, "{\"bonusState\":\"OPEN\",\"bonusUniqueId\":7,\"userSelection\":1,\"totalbet\":100," + Bet + "}");
            _server.Enqueue("slots/bonusChoose", 200, "{\"bonusState\":\"CLOSED\",\"bonusUniqueId\":7,\"userSelection\":2,\"totalbet\":100," +
                "\"icons\":[50,50,0,50,50,50,50],\"amount\":250,\"totalWin\":250," + Bet + "}");
            var bus = _app.Resolve<IEventBusService>();
            var root = ((ViewContext)_session.Resolve<IModulesOrchestrator>().RootViewContext).View;
            var idle = 0;
            using (bus.SubscribeSimple("BRITEVEX.Machines:MachinesActivity", "OnEnteringIdle", () => Interlocked.Increment(ref idle)))
            {
                _app.Host.Run(() => bus.Publish("BRITEVEX.Machines:SlotActivities", "DoSpin", false));

                // The bonus game (the machine's mini-game) is loaded and played: a dragon, then a card of the first row.
                var dragon = WaitForPopup<AbstractButtonNode>(root, "item_1");
                _app.Host.Run(() => dragon.Tap());
                var row = WaitForPopup<ContainerNode>(root, "items_row_0");
                _app.Host.Run(() => FeatureLogin.Find<AbstractButtonNode>(row, "item_2").Tap());
                var win = WaitForPopup<BitmapTextNode>(root, "total_win_text");
                Assert.Equal("250", _app.Host.Run(() => win.TextLineRenderer.Text));
                var idleBefore = Volatile.Read(ref idle);
                // Not shared (the share box unticked), back to the game.
                _app.Host.Run(() => FeatureLogin.Find<SF.Common.UI.ModelView.CheckBoxNode>(root, "share").Tap());
                _app.Host.Run(() => FeatureLogin.Find<AbstractButtonNode>(root, "back_to_game").Tap());

                // Back in the slot with the game's result: its win credited, the machine back to regular spins.
                FeatureLogin.WaitUntil(() => Volatile.Read(ref idle) > idleBefore, 30000);
                Assert.Equal(balance + 150, _app.Host.Run(() => _session.Resolve<IBalanceProvider>().Balance.RealBalance));
            }
        }

        [Fact]
        public void FreeSpinsTheStartGameAnswerLeftUnfinishedGoOnWhenTheMachineLoads()
        {
            // The last spin before the machine was left: one of two free spins still to play (40 won so far); the free spin
            // left wins 60.
            EnqueueSpin("\"winAmount\":60,\"winLines\":[{\"lineId\":0,\"winAmount\":60,\"icons\":[1,1,1,1,1]}],\"freeSpins\":0,\"totalFreeSpins\":2,\"freeSpinsAmount\":100", 1060);
            var root = ((ViewContext)_session.Resolve<IModulesOrchestrator>().RootViewContext).View;
            Machine15.Load(_app, _server, _session, lastSpin: ",\"freeSpins\":1,\"totalFreeSpins\":2,\"freeSpinsAmount\":40");

            // The free spin left is spun by itself from the server's answer; the end popup tells the free spins' total win.
            var end = WaitForPopup<EndFreeSpinPopup>(root);
            Assert.Equal("100", _app.Host.Run(() => FeatureLogin.Find<BitmapTextNode>(end, "total_win_text").TextLineRenderer.Text));
            Assert.Single(_server.RequestsTo("slots/spin"));
        }

        [Fact]
        public void ABonusGameTheStartGameAnswerLeftUnfinishedIsIgnoredWithNoRestorePopupAndTheMachineGoesToIdle()
        {
            // The program's loading shows no bonus-restore popup (in no file), so the bonus start component ignores the bonus.
            _server.Enqueue("slots/ignoreBonus", 200, "{\"bonusState\":\"CLOSED\"," + Bet + "}");
            var bus = _app.Resolve<IEventBusService>();
            var idle = 0;
            using (bus.SubscribeSimple("BRITEVEX.Machines:MachinesActivity", "OnEnteringIdle", () => Interlocked.Increment(ref idle)))
            {
                Machine15.Load(_app, _server, _session, startGame: "\"bonusGameCompleted\":false,");
                FeatureLogin.WaitUntil(() => Volatile.Read(ref idle) > 0 && _server.RequestsTo("slots/ignoreBonus").Count == 1, 30000);
            }
            Assert.Empty(_server.RequestsTo("slots/startBonusGame"));
        }

        [Fact]
        public void Machine40sBackgroundSoundPlaysThroughItsFreeSpinsAndStopsAtTheirEnd()
        {
            Machine15.Load(_app, _server, _session, id: 40);
            var root = ((ViewContext)_session.Resolve<IModulesOrchestrator>().RootViewContext).View;
            // The free spins' looping background track (long enough to play on until stopped).
            var sound = _app.Host.Run(() => FeatureLogin.Find<SoundPlayerNode>(root, "bg"));
            _app.Host.Run(() => sound.DurationInMilliseconds = 600000);
            // The spin that grants two free spins (a free-spins scatter), then the two free spins.
            foreach (var result in new[] { "\"scatter\":true,\"scatterType\":\"FREE_SPINS\",\"freeSpins\":2", "\"freeSpins\":1", "\"freeSpins\":0" })
                EnqueueSpin("\"winAmount\":0,\"winLines\":[],\"totalFreeSpins\":2," + result, 900);
            var bus = _app.Resolve<IEventBusService>();
            var heard = new List<bool>();
            using (bus.SubscribeSimple("BRITEVEX.Machines:MachinesActivity", "FreeSpinStarted", () => { lock (heard) heard.Add(sound.IsPlaying); }))
            {
                Assert.False(_app.Host.Run(() => sound.IsPlaying));
                _app.Host.Run(() => bus.Publish("BRITEVEX.Machines:SlotActivities", "DoSpin", false));

                // It plays through each free spin, and stops once they have ended.
                var end = WaitForPopup<EndFreeSpinPopup>(root);
                _app.Host.Run(() => FeatureLogin.Find<ButtonNode>(end, "back_to_game").Tap());
                FeatureLogin.WaitUntil(() => !_app.Host.Run(() => sound.IsPlaying), 30000);
            }
            lock (heard) Assert.Equal(new[] { true, true }, heard);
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
