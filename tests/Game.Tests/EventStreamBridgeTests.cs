/*
 * Checks that after sign-in, bus events and requests become event-stream events, which are
 * recorded in EventStreamingService.SentEvents. The constructor points the server base URL setting
 * at _server before the app starts, and Dispose undoes each step in reverse order. Each test logs
 * in with chosen feature flags, publishes Payload dictionaries on the app host, and then picks the
 * sent events by name. It compares their field values in order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.Segmentation.API;
using EventBus;
using EventBus.Events.Data;
using EventStreaming;
using Server;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 018's bridge in the running program: once the player is signed in, its feature module turns bus events and
    /// requests into analytics events: a machine's feature tracking request, client metrics, the machine open time,
    /// and (only with their feature flags on) the SlotoBucks payment funnel and Stories cut-scenes.
    /// </summary>
    [Collection("App")]
    public sealed class EventStreamBridgeTests : IDisposable
    {
        /// <summary>
        /// Field initializers run before the constructor body, so the server already exists when
        /// its URL is set.
        /// </summary>
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        /// <summary>
        /// Stays null until LogIn and is replaced by each later LogIn. Dispose releases whichever
        /// session is current.
        /// </summary>
        private ILifetimeScope _session;

        public EventStreamBridgeTests()
        {
            // This must come before TestApp.Start, which is where the app reads the setting.
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
        }

        [Fact]
        public async Task A_machines_feature_tracking_request_is_logged()
        {
            LogIn();

            // The request is sent with the Payload object itself, not a serialized dictionary. The
            // int id 42 comes back as the string "42" in the logged fields.
            await _app.Resolve<IEventBusService>().PublishRequest<UnitSerializable>("SM.EventStreamBridge", "MachineTrackingEventStreamEvent",
                new Payload(("MachineFeatureName", "SocialLiftBonus"), ("MachineId", 42), ("Data", "won"))).Task;

            var sent = Sent("MachineFeatureTrackingEvent").Single();
            Assert.Equal(new[] { "SocialLiftBonus", "42", "won" }, sent.Fields.Select(f => f.Value));
        }

        [Fact]
        public void A_client_metric_is_logged_with_its_type_and_tags()
        {
            LogIn();

            // Each entry in dataWithTags pairs a tag with a value. The logged event turns them
            // into one JSON object keyed by tag.
            Publish("SM.EventStreamBridge", "DynamicClientAccumulatorTrackingEvent", ("key", "coins"), ("value", "5"),
                ("dataWithTags", new IDictionary<string, object>[] { new Dictionary<string, object> { ["tag"] = "source", ["value"] = "lobby" } }));

            var sent = Sent("DynamicClientMetricEvent").Single();
            Assert.Equal(new[] { "accumulator", "coins", "5", "{\"source\":\"lobby\"}" }, sent.Fields.Select(f => f.Value));
        }

        [Fact]
        public void The_time_from_a_machines_launch_to_its_first_spin_is_logged_once()
        {
            LogIn();

            Publish("BRITEVEX.Shared.Machines", "SlotGameLaunched", ("gameId", 42));
            Publish("BRITEVEX.Machine.SSFF", "MachineReadyForSpin", ("gameId", 42));
            // A second ready signal for the same machine must not log again, which Single
            // enforces.
            Publish("BRITEVEX.Machine.SSFF", "MachineReadyForSpin", ("gameId", 42));

            var sent = Sent("DynamicClientMetricEvent").Single();
            var fields = sent.Fields.ToDictionary(f => f.Key, f => f.Value);
            Assert.Equal("timer", fields["type"]);
            Assert.Equal("client_machine_open_time", fields["key"]);
            // The elapsed time is not fixed from run to run, so only a non-negative long is
            // required.
            Assert.True(long.Parse(fields["value"]) >= 0);
            Assert.Equal("{\"machineId\":\"42\"}", fields["dynamicData"]);
        }

        [Fact]
        public void The_slotobucks_payment_funnel_is_logged_only_with_its_feature_on()
        {
            LogIn();
            // With no flags the funnel is not wired, so the start event is absent.
            PaySlotoBucks();
            Assert.Empty(Sent("SlotobucksPaymentStartedEvent"));
            // The first session is disposed on the host before signing in again, so only the
            // session with the flag handles the second payment.
            _app.Host.Run(() => _session.Dispose());

            LogIn(GameFeatureString.SlotoBucks);
            PaySlotoBucks();

            // The leading BUSINESS_MONITORING is not part of the payload, and the cost 1.5 is
            // logged as "1.5".
            Assert.Equal(new[] { "BUSINESS_MONITORING", "card", "bucks_10", "1.5" }, Sent("SlotobucksPaymentStartedEvent").Single().Fields.Select(f => f.Value));
            var success = Sent("SlotobucksPaymentSuccessEvent").Single().Fields.ToDictionary(f => f.Key, f => f.Value);
            Assert.Equal("t-1", success["transactionId"]);
            // The duration runs from the start event to the success event, so only a non-negative
            // value is required.
            Assert.True(long.Parse(success["duration"]) >= 0);
        }

        [Fact]
        public void A_stories_cut_scene_selection_is_logged_with_its_feature_on()
        {
            LogIn(GameFeatureString.Stories);

            Publish("BRITEVEX.Stories", "StoriesCutSceneSelection", ("SelectedChoice", 1), ("TotalChoices", 3), ("StepId", "s-2"),
                ("MachineId", 42), ("GroupType", "main"), ("ChapterIndex", 0));

            // After the leading BUSINESS_MONITORING, the fields follow the payload order, with
            // numbers turned to strings.
            Assert.Equal(new[] { "BUSINESS_MONITORING", "1", "3", "s-2", "42", "main", "0" },
                Sent("CutSceneSelectionEvent").Single().Fields.Select(f => f.Value));
        }

        /// <summary>
        /// Blocks until sign-in finishes. No arguments means a session with no feature flags.
        /// </summary>
        private void LogIn(params GameFeatureString[] features) =>
            _session = FeatureLogin.LogIn(_app, _server, features).GetAwaiter().GetResult();

        private void PaySlotoBucks()
        {
            Publish("BRITEVEX.SlotoBucks", "SlotoBucksPaymentStarted", ("paymentType", "card"), ("mobileProductName", "bucks_10"), ("cost", 1.5));
            Publish("BRITEVEX.SlotoBucks", "SlotoBucksPaymentSuccess", ("paymentType", "card"), ("mobileProductName", "bucks_10"), ("cost", 1.5),
                ("transactionId", "t-1"));
        }

        /// <summary>
        /// Publishes on the app host and serializes the payload to a dictionary first.
        /// </summary>
        private void Publish(string topic, string eventName, params (string Key, object Value)[] fields) =>
            _app.Host.Run(() => _app.Resolve<IEventBusService>().Publish(topic, eventName, new Payload(fields).Serialize()));

        /// <summary>
        /// The query is lazy, so the events are read when Single or Empty enumerates it.
        /// </summary>
        private IEnumerable<EventStreamEvent> Sent(string name) =>
            _app.Resolve<EventStreamingService>().SentEvents.Where(e => e.Name == name);

        private sealed class Payload : IFastSerializable
        {
            private readonly (string Key, object Value)[] _fields;

            public Payload(params (string Key, object Value)[] fields)
            {
                _fields = fields;
            }

            /// <summary>
            /// ToDictionary throws if two fields share a key.
            /// </summary>
            public IDictionary<string, object> Serialize() => _fields.ToDictionary(f => f.Key, f => f.Value);
        }

        public void Dispose()
        {
            // The session is disposed on the host, before the app it belongs to.
            if (_session != null)
                _app.Host.Run(() => _session.Dispose());
            _app.Dispose();
            _server.Dispose();
            // Clearing the setting keeps later tests in the collection from inheriting this URL.
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
        }
    }
}
