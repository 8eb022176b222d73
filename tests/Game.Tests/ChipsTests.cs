/*
 * Sends the chips requests over the event bus after a login, then checks both the replies and what
 * the test server received. Each test logs in inside a using, so the session ends before Dispose
 * shuts down the app and the server. PublishRequest sends Keys, TopicName or RequestPrizePoolDto
 * bodies on the chips topic. Progresses reads the reply dictionaries. Live updates are fed by
 * pushing frames on the server's "messaging" channel.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BRITEVEX.Chips.Contracts;
using EventBus;
using EventBus.Events.Data;
using Server;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125's chips in the started program: once the player is signed in, its starter serves the "BRITEVEX.Chips"
    /// requests: progress meters read once from the chips service, live meter updates pushed over messaging relayed
    /// on the bus while a topic is subscribed, and a machine's prize pool.
    /// </summary>
    [Collection("App")]
    public sealed class ChipsTests : IDisposable
    {
        private const string Topic = "BRITEVEX.Chips";

        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;

        public ChipsTests()
        {
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
        }

        private IEventBusService Bus => _app.Resolve<IEventBusService>();

        [Fact]
        public async Task ProgressMetersAreReadOnceFromTheChipsService()
        {
            // meter_a is stored as a bare number and meter_b as an object, so both shapes of a
            // meter value are read.
            _server.Store("state/values", "{\"meter_a\":5,\"meter_b\":{\"size\":10,\"progress\":3,\"guid\":\"g-1\"}}");

            using (await FeatureLogin.LogIn(_app, _server))
            {
                var reply = await Bus.PublishRequest<Progresses>(Topic, "GetProgressData", new Keys("meter_a", "meter_b")).Task;

                // The bare number becomes the progress, with size 0 and no guid (5, 0, null). The
                // object's fields map across as progress 3, size 10, guid g-1.
                Assert.Equal(new[] { ("meter_a", 5d, 0d, (string)null), ("meter_b", 3d, 10d, "g-1") }, reply.Items);
                // Both keys go out in a single request whose body carries keyData.
                Assert.Contains("keyData", Assert.Single(_server.RequestsTo("state/values")).Body);
            }
        }

        [Fact]
        public async Task LiveUpdatesOfASubscribedTopicArePublishedUntilItIsUnsubscribed()
        {
            using (await FeatureLogin.LogIn(_app, _server))
            {
                // A BlockingCollection lets the test wait, with a timeout, for updates that are
                // delivered on another thread.
                var updates = new BlockingCollection<Progresses>();
                // Updates arrive on the chips topic with the subscribed name appended directly,
                // with no separator.
                using (Bus.SubscribeDeserializableData<Progresses>(Topic + "tickets", "UpdateProgressData", updates.Add))
                {
                    // The subscribe request is awaited before any frame is pushed, so the first
                    // frame finds the subscription in place.
                    await Bus.PublishRequest<UnitSerializable>(Topic, "SubscribeProgressData", new TopicName("tickets")).Task;
                    _server.Push("messaging", Frame("p1", "{\"progressive\":[{\"id\":\"m\",\"amount\":{\"size\":2,\"progress\":7,\"guid\":\"g\"}}]}"));

                    Assert.True(updates.TryTake(out var update, TimeSpan.FromSeconds(5)));
                    // The frame's amount object maps to id m, progress 7, size 2 and guid g.
                    Assert.Equal(("m", 7d, 2d, "g"), Assert.Single(update.Items));

                    // Unsubscribe is published without waiting for a reply.
                    Bus.SerializeAndPublish(Topic, "UnsubscribeProgressData", new TopicName("tickets"));
                    _server.Push("messaging", Frame("p2", "{\"progressive\":[{\"id\":\"m\",\"amount\":9}]}"));
                    // This only shows that no update arrived within 500 ms of unsubscribing.
                    Assert.False(updates.TryTake(out _, TimeSpan.FromMilliseconds(500)));
                }
            }
        }

        [Fact]
        public async Task AMachinesPrizePoolIsRead()
        {
            _server.Store("state/valuesByName", "{\"amount\":1500.5}");

            using (await FeatureLogin.LogIn(_app, _server))
            {
                var reply = await Bus.PublishRequest<ResponsePrizePoolDto>(Topic, "GetPrizePoolData",
                    new RequestPrizePoolDto { MachineId = 42, StateKey = "pool" }).Task;

                Assert.Equal(1500.5, reply.Amount);
                Assert.Contains("gameId", Assert.Single(_server.RequestsTo("state/valuesByName")).Body);
            }
        }

        [Fact]
        public async Task APrizePoolThatCannotBeReadIsZero()
        {
            // Nothing is stored under state/valuesByName here, so the read has nothing to return.
            using (await FeatureLogin.LogIn(_app, _server))
            {
                var reply = Bus.PublishRequest<ResponsePrizePoolDto>(Topic, "GetPrizePoolData",
                    new RequestPrizePoolDto { MachineId = 42, StateKey = "pool" }).Task;

                // Races the reply against a 5 s delay, so a reply that never comes fails the
                // assert instead of hanging the test.
                Assert.Same(reply, await Task.WhenAny(reply, Task.Delay(5000)));
                Assert.Equal(0, (await reply).Amount);
            }
        }

        /// <summary>
        /// Wraps a payload in a messaging frame of type chips.collecting.update.tickets under the
        /// given id.
        /// </summary>
        private static string Frame(string id, string payload) =>
            $"{{\"id\":\"{id}\",\"type\":\"chips.collecting.update.tickets\",\"payload\":{payload}}}";

        public void Dispose()
        {
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
        }

        private sealed class Keys : IFastSerializable
        {
            private readonly string[] _keys;

            public Keys(params string[] keys) => _keys = keys;

            public IDictionary<string, object> Serialize() => new Dictionary<string, object> { { "ProgressKeys", _keys } };
        }

        private sealed class TopicName : IFastSerializable
        {
            private readonly string _topic;

            public TopicName(string topic) => _topic = topic;

            public IDictionary<string, object> Serialize() => new Dictionary<string, object> { { "Topic", _topic } };
        }

        private sealed class Progresses : IFastDeserializable
        {
            public (string Key, double Progress, double Size, string Guid)[] Items;

            public void Deserialize(IDictionary<string, object> data)
            {
                // Each ProgressesData entry's fields are cast directly, so a missing key or a
                // value of another type throws instead of giving a default.
                Items = ((IEnumerable<object>)data["ProgressesData"]).Cast<IDictionary<string, object>>()
                    .Select(p => ((string)p["ProgressKey"], (double)p["Progress"], (double)p["Size"], (string)p["Guid"])).ToArray();
            }
        }
    }
}
