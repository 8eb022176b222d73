/*
 * Exercises the time machine through the event bus of a signed-in program. Tests store state,
 * reward and payment answers on a local server, publish the slot's requests on
 * "BRITEVEX.TimeMachine" from the host's thread, and wait for the answering events or popup
 * changes. The constructor gives each test its own content folder, points the time machine path in
 * the dynamic config at the server, and logs in. Init then runs the InitTimeMachine exchange that
 * each test starts from.
 */
using System;
using System.IO;
using System.Linq;
using Autofac;
using BRITEVEX.TimeMachine.Api;
using BRITEVEX.TimeMachine.UI;
using DynamicConfig;
using EventBus;
using Monosyne.Scene.V3;
using Server;
using SF.Common.View;
using SF.Common.View.Communication;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125/TimeMachine in the signed-in program, started by its starter: a slot's InitTimeMachine reads the machine's
    /// state from the time machine service and starts its countdown, whose beats and end the slot hears (the state read
    /// again, with the charge gained); ShowTimeMachine shows the popup with the battery's charge, and a full battery's
    /// saved win is taken back by a time travel; the slot's state request and cancelled payment go to the service.
    /// </summary>
    [Collection("App")]
    public sealed class TimeMachineTests : IDisposable
    {
        /// <summary>
        /// A new folder for each test instance: TestApp copies the shipped content into it at
        /// start, and Dispose deletes it.
        /// </summary>
        private readonly string _root = Path.Combine(Path.GetTempPath(), "time-machine-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;
        private readonly IEventBusService _bus;

        public TimeMachineTests()
        {
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            // This is set after the start, once the container exists, but before the login; the
            // tests then expect time machine requests under the server's "timemachine/" paths.
            _app.Resolve<DynamicConfigStore>().Set("stage_data:timemachine_server_path", _server.BaseUrl + "timemachine/");
            // A constructor cannot await, so the login is waited on synchronously.
            _session = FeatureLogin.LogIn(_app, _server).GetAwaiter().GetResult();
            _bus = _session.Resolve<IEventBusService>();
        }

        /// <summary>
        /// timerCurrent is in milliseconds, as the third test shows by sending 30000 and getting
        /// back TimeSpan.FromSeconds(30).
        /// </summary>
        private static string State(int progress, int size, int timerMs, double savedWin = 0) =>
            "{\"batteryProgress\":" + progress + ",\"batterySize\":" + size + ",\"timerCurrent\":" + timerMs +
            ",\"timerInterval\":60000,\"savedWinAmount\":" + savedWin + "}";

        private TimeMachineModel Init()
        {
            TimeMachineModel initialized = null;
            // The subscription is made before publishing, so an Initialized event raised during
            // the publish is not missed; machine id 15 is also the id GetState uses later.
            using (_bus.Subscribe<TimeMachineModel>("BRITEVEX.TimeMachine", "Initialized", m => initialized = m))
            {
                _app.Host.Run(() => _bus.Publish("BRITEVEX.TimeMachine", "InitTimeMachine", new TimeMachineInputModel(15, 0, TriggerType.ModuleExecute)));
                FeatureLogin.WaitUntil(() => initialized != null);
            }
            return initialized;
        }

        [Fact]
        public void InitStartsTheCountdownWhoseEndReadsTheChargeGained()
        {
            // The machine starts with progress 2 and 1000 ms on the timer; Init reports 2, and the
            // end of the countdown reads the state again.
            _server.Store("timemachine/state", State(2, 5, 1000));
            var ticks = new System.Collections.Generic.List<TimeSpan>();
            TimeMachineModel elapsed = null;
            using var tickSubscription = _bus.Subscribe<TimeSpan>("BRITEVEX.TimeMachine", "TimerTick", ticks.Add);
            using var elapsedSubscription = _bus.Subscribe<TimeMachineModel>("BRITEVEX.TimeMachine", "TimerElapsed", m => elapsed = m);

            Assert.Equal(2, Init().BatteryProgress);
            Assert.Contains("init=true", _server.RequestsTo("timemachine/state").Single().Body);

            // This is stored before the 1000 ms run out, so the read at the end gets progress 3
            // and reports a delta of 3 − 2 = 1. The final tick is zero, and the last request
            // carries init=false.
            _server.Store("timemachine/state", State(3, 5, 60000));
            FeatureLogin.WaitUntil(() => elapsed != null);
            Assert.Equal(TimeSpan.Zero, ticks.Last());
            Assert.Equal((3, 1, TriggerType.Refresh), (elapsed.BatteryProgress, elapsed.BatteryProgressDelta, elapsed.TriggerType));
            Assert.Contains("init=false", _server.RequestsTo("timemachine/state").Last().Body);
        }

        [Fact]
        public void TheShownPopupsFullBatteryTravelsBackForTheSavedWin()
        {
            // A full battery (5 of 5) holds a saved win of 4000, and the reward answer pays
            // exactly that.
            _server.Store("timemachine/state", State(5, 5, 60000, 4000));
            _server.Store("timemachine/reward", "{\"rewardValue\":4000}");
            Init();
            TimeMachineRewardModel rewarded = null;
            TimeMachineModel closed = null;
            using var rewardSubscription = _bus.Subscribe<TimeMachineRewardModel>("BRITEVEX.TimeMachine", "Rewarded", m => rewarded = m);
            using var closedSubscription = _bus.Subscribe<TimeMachineModel>("BRITEVEX.TimeMachine", "TimeMachineClosed", m => closed = m);

            // The popup is shown in the top panel's view context, so that context is published
            // before ShowTimeMachine and searched for the popup afterwards.
            var context = _app.Resolve<IObservableViewContext>().ViewContext;
            _app.Host.Run(() =>
            {
                _bus.Publish("BRITEVEX.Arena:TopPanel", "TopPanelViewContextUpdated", context);
                _bus.Publish("BRITEVEX.TimeMachine", "ShowTimeMachine", new TimeMachineInputModel(15, 0, TriggerType.Manual));
            });
            TimeMachinePopup popup = null;
            // The popup is looked up on the host's thread until it exists and its travel button is
            // enabled.
            FeatureLogin.WaitUntil(() => (popup = _app.Host.Run(() => FeatureLogin.Find<TimeMachinePopup>(((ViewContext)context).View))) != null
                && !_app.Host.Run(() => popup._btn_time_to_travel.Disabled));
            Assert.Equal((5f, 5f), _app.Host.Run(() => (popup._progress_bar.Numeric.Value, popup._progress_bar.Numeric.Max)));
            // The saved win of 4000 is displayed with a group separator.
            Assert.Equal("4,000", _app.Host.Run(() => popup._txt_win.TextBlockRenderer.Text));

            // Travel first opens the confirm dialog (state "show"); the yes button then sends one
            // reward request and closes the machine with the TimeTravel flag.
            _app.Host.Run(() => popup._btn_time_to_travel.Tap());
            Assert.Equal("show", _app.Host.Run(() => popup._dlg.StateMachine.ActiveState?.Id));
            _app.Host.Run(() => popup._yes_btn.Tap());

            FeatureLogin.WaitUntil(() => rewarded != null && closed != null);
            Assert.Equal(4000, rewarded.RewardValue);
            Assert.Single(_server.RequestsTo("timemachine/reward"));
            Assert.True(closed.TriggerType.HasFlag(TriggerType.TimeTravel));
        }

        [Fact]
        public void TheSlotsStateRequestIsAnsweredAndItsCancelledPaymentSent()
        {
            _server.Store("timemachine/state", State(1, 5, 60000));
            _server.Store("timemachine/cancelPayment", "{\"cancelled\":true}");
            Init();
            TimeMachineModel published = null;
            using var subscription = _bus.Subscribe<TimeMachineModel>("BRITEVEX.TimeMachine", "PublishState", m => published = m);

            // Init read progress 1, so progress 2 with 30000 ms in PublishState proves a fresh
            // read for machine 15.
            _server.Store("timemachine/state", State(2, 5, 30000));
            _app.Host.Run(() =>
            {
                _bus.Publish("BRITEVEX.TimeMachine", "GetState", 15);
                _bus.Publish("BRITEVEX.TimeMachine", "TimeMachineCancelPayment", new TimeMachinePaymentInfo());
            });

            // The test waits for both the published state and exactly one cancelPayment request.
            FeatureLogin.WaitUntil(() => published != null && _server.RequestsTo("timemachine/cancelPayment").Count == 1);
            Assert.Equal((2, TimeSpan.FromSeconds(30)), (published.BatteryProgress, published.TimerCurrent));
            Assert.Contains("machineId=15", _server.RequestsTo("timemachine/state").Last().Body);
        }

        public void Dispose()
        {
            // The session is disposed on the host's thread before the app leaves. The folder is
            // deleted last, and an IOException there is ignored.
            _app.Host.Run(() => _session.Dispose());
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            try { Directory.Delete(_root, true); } catch (IOException) { }
        }
    }
}
