using System;
using System.IO;
using System.Linq;
using System.Threading;
using Autofac;
using BRITEVEX.CoinsFlyAnimation.Api.Settings;
using BRITEVEX.Contracts.Session;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.EventBusExtensions.Slots;
using BRITEVEX.Jackpot.API.Parameters;
using BRITEVEX.Machines.PlayOnLowBet.View;
using BRITEVEX.Machines.UI.Popups.OutOfCoins;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Segmentation.API;
using DynamicConfig;
using EventBus;
using EventBus.Extensions;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.View;
using Server;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// A machine's bet in the running program: machine 15 loaded from the lobby (Machine15), its bet changed and read
    /// over the bus as the features in a slot ask for it, the out-of-coins flow when the balance is below the bet, and what
    /// the slot tells the rest of the game on the bus.
    /// </summary>
    [Collection("App")]
    public sealed class MachineBetTests : IDisposable
    {
        private const string Topic = "BRITEVEX.Machines:MachinesActivity";
        private readonly string _root = Path.Combine(Path.GetTempPath(), "machine-bet-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;

        public MachineBetTests()
        {
            Machine15.WriteContent(_root);
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            // A player of the play-on-low-bet segments (its popup and its free coins for the lowest bet).
            _session = FeatureLogin.LogIn(_app, _server, LoginMode.Standalone, new[] { GameFeature.PlayOnLowBet, GameFeature.PlayOnLowBetWheel })
                .GetAwaiter().GetResult();
            _app.Resolve<DynamicConfigStore>().Set("stage_data:video_slots_service_path", _server.BaseUrl + "slots/");
            _server.Store("user_messages/trigger", "{\"messages\":[]}");
        }

        private T Execute<T>(ILifetimeScope machine, string name, object payload)
        {
            var task = _app.Host.Run(() => machine.Resolve<GenericCommandProxy>().Execute(Topic, name, payload));
            FeatureLogin.WaitUntil(() => task.IsCompleted);
            return (T)task.Result;
        }

        /// <summary>The modules' root view, where the lobby's machines host shows the machine.</summary>
        private ContainerNode Screen => ((ViewContext)_session.Resolve<IModulesOrchestrator>().RootViewContext).View;

        /// <summary>The server's answer to the next spin: nothing won, the bet taken from the balance.</summary>
        private void EnqueueLostSpin(int totalBet, int balance) =>
            _server.Enqueue("slots/spin", 200, "{\"spinResult\":{\"viewReels\":[[5,1,5],[6,2,6],[7,3,7],[8,4,8],[9,5,9]],\"totalBet\":" + totalBet +
                ",\"winAmount\":0,\"linesCount\":20,\"winLines\":[],\"features\":[],\"featureStates\":[]},\"features\":{\"jackpot\":{}}," +
                "\"GameResponseDto\":{\"BetInfoDto\":{\"TotalBet\":" + totalBet + "}},\"userStatus\":{\"balanceInCoins\":" + balance + "}}");

        private string SpinButtonState => _app.Host.Run(() => FeatureLogin.Find<ContainerNode>(Screen, "SpinBtn").StateMachine.ActiveState.Id);

        [Fact]
        public void A_bet_changed_over_the_bus_is_read_back_shown_and_sent_with_the_next_spin()
        {
            var machine = Machine15.Load(_app, _server, _session);

            // As a jackpot panel asks: the bet at or above 150 (of 100, 200, 500); the bottom panel shows it.
            Execute<object>(machine, "ChangeBet", new ChangeTotalBetParams { Bet = 150, HigherOrEqual = true });
            Assert.Equal(200d, Execute<double>(machine, "GetTotalBet", null));
            Assert.Equal("200", _app.Host.Run(() => FeatureLogin.Find<BitmapTextNode>(Screen, "TotalBetValueTxt").Text));
            // As a feature's popup over the slot asks: the bottom panel's spin button off, then on again.
            Assert.StartsWith("up", SpinButtonState);
            Execute<object>(machine, "SetBottomPanelEnabledState", false);
            Assert.StartsWith("dis", SpinButtonState);
            Execute<object>(machine, "SetBottomPanelEnabledState", true);
            Assert.StartsWith("up", SpinButtonState);

            EnqueueLostSpin(200, 800);
            var bus = _app.Resolve<IEventBusService>();
            _app.Host.Run(() => bus.Publish("BRITEVEX.Machines:SlotActivities", "DoSpin", false));
            FeatureLogin.WaitUntil(() => _server.RequestsTo("slots/spin").Any(), 30000);
            Assert.Contains("totalBet=200", _server.RequestsTo("slots/spin").Single().Body);
        }

        [Fact]
        public void A_spin_the_balance_cannot_pay_offers_coins_and_when_none_are_bought_lowers_the_bet_to_the_balance()
        {
            var machine = Machine15.Load(_app, _server, _session, balance: 300);
            Execute<object>(machine, "ChangeBet", new ChangeTotalBetParams { Bet = 500, HigherOrEqual = true });

            // A spin of 500 on a balance of 300: the not-enough-coins popup (the classic out-of-coins flow), no spin.
            var bus = _app.Resolve<IEventBusService>();
            _app.Host.Run(() => bus.Publish("BRITEVEX.Machines:SlotActivities", "DoSpin", false));
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<NotEnoughCoinsPopup>(Screen)) != null);
            Assert.StartsWith("dis", SpinButtonState);
            // Closed without buying: the bet comes down to the highest the balance pays, and the player plays on.
            _app.Host.Run(() => FeatureLogin.Find<ButtonNode>(FeatureLogin.Find<NotEnoughCoinsPopup>(Screen), "CloseBtn").Tap());
            FeatureLogin.WaitUntil(() => SpinButtonState.StartsWith("up"));
            Assert.Null(_app.Host.Run(() => FeatureLogin.Find<NotEnoughCoinsPopup>(Screen)));
            Assert.Equal(200d, Execute<double>(machine, "GetTotalBet", null));
            Assert.Equal("200", _app.Host.Run(() => FeatureLogin.Find<BitmapTextNode>(Screen, "TotalBetValueTxt").Text));
            Assert.Empty(_server.RequestsTo("slots/spin"));
        }

        [Fact]
        public void Below_the_lowest_bet_the_player_gets_the_coins_of_the_low_bet_reward()
        {
            // The server holds the player's low-bet reward: 400 coins.
            _server.Store("user_bonuses", "{\"bonuses\":[{\"bonusId\":\"lb-1\",\"bonusType\":\"LowBetRewardPopup\",\"bonusInfo\":{\"amount\":400}}]}");
            _server.Store("user_bonuses/lb-1/collect", "{\"skuUnitResults\":[]}");
            Machine15.Load(_app, _server, _session, balance: 50);

            // A spin the balance cannot pay even at the lowest bet: the reward is collected and shown, no spin sent.
            var bus = _app.Resolve<IEventBusService>();
            _app.Host.Run(() => bus.Publish("BRITEVEX.Machines:SlotActivities", "DoSpin", false));
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<LowBetRewardPopup>(Screen)) != null, 30000);
            var popup = _app.Host.Run(() => FeatureLogin.Find<LowBetRewardPopup>(Screen));
            Assert.Equal("400", _app.Host.Run(() => FeatureLogin.Find<BitmapTextNode>(popup, "coinsReward").Text));
            var balance = _session.Resolve<BRITEVEX.Contracts.Balance.IBalanceProvider>().Balance;
            Assert.Equal(450, _app.Host.Run(() => balance.RealBalance));
            // Collected: the coins fly to the balance shown, and the player plays on, without the not-enough-coins popup.
            var flown = 0;
            using (bus.Subscribe<CoinsFlyAnimationSettings>("BRITEVEX.Arena:Coins", "StartCoinsAnimation", _ => Interlocked.Exchange(ref flown, 1)))
            {
                _app.Host.Run(() => FeatureLogin.Find<ButtonNode>(popup, "btnCollect").Tap());
                FeatureLogin.WaitUntil(() => SpinButtonState.StartsWith("up"));
                Assert.Equal(1, Volatile.Read(ref flown));
            }
            Assert.Equal(450, _app.Host.Run(() => balance.DisplayBalance));
            Assert.Null(_app.Host.Run(() => FeatureLogin.Find<NotEnoughCoinsPopup>(Screen)));
            Assert.Empty(_server.RequestsTo("slots/spin"));
        }

        [Fact]
        public void The_slot_tells_the_rest_of_the_game_what_it_is_doing()
        {
            var bus = _app.Resolve<IEventBusService>();
            var heard = new System.Collections.Concurrent.ConcurrentQueue<string>();
            SpinResponseResultData summary = null;
            SlotActivityContext activities = null;
            const string slot = "BRITEVEX.Machines:SlotActivities";
            using (bus.Subscribe<int>(slot, "SlotReady", id => heard.Enqueue("SlotReady " + id)))
            using (bus.SubscribeSimple(slot, "SlotDisposed", () => heard.Enqueue("SlotDisposed")))
            using (bus.SubscribeSimple(Topic, "SpinStarted", () => heard.Enqueue("SpinStarted")))
            using (bus.Subscribe<SpinResponseResultData>(Topic, "SpinResponseDataUpdated", d => { Volatile.Write(ref summary, d); heard.Enqueue("SpinResponseDataUpdated"); }))
            using (bus.Subscribe<SlotActivityContext>(slot, "SlotActivitiesUpdated", d => { Volatile.Write(ref activities, d); heard.Enqueue("SlotActivitiesUpdated"); }))
            {
                Machine15.Load(_app, _server, _session);
                EnqueueLostSpin(100, 900);
                // The player taps the spin button.
                _app.Host.Run(() => FeatureLogin.Find<ButtonNode>(FeatureLogin.Find<ContainerNode>(Screen, "SpinBtn"), "landscape").Tap());
                FeatureLogin.WaitUntil(() => heard.Contains("SlotActivitiesUpdated"), 30000);
                _app.Host.Run(() => bus.PublishSimple(Topic, "BackToLobby"));
                FeatureLogin.WaitUntil(() => heard.Contains("SlotDisposed"), 30000);
            }
            // The machine came up, a spin started and brought no free spins or bonus, its reels stopped with nothing left
            // to play, and the machine went away.
            Assert.Equal(new[] { "SlotReady 15", "SpinStarted", "SpinResponseDataUpdated", "SlotActivitiesUpdated", "SlotDisposed" }, heard.Distinct());
            Assert.False(summary.IsFreeSpin || summary.IsBonus);
            Assert.True(activities.IsReelsStopped);
            Assert.True(activities.NoSlotActivity);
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
