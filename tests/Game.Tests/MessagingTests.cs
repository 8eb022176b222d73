/*
 * Checks the messenger resolved from the running app against frames that the server pushes on its
 * "messaging" WebSocket path. Each frame is a JSON object with an id, a type and a payload.
 * Subscribers register per type with a replay mode, and their handler returns true when it has
 * handled a message. Acknowledgements are read back from the server as the bodies of "WS" requests
 * on that path, in the form {"ack":"id"}. Messages that no one handled wait in the messenger and
 * are handed to later subscribers according to their replay mode.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Messaging;
using Messaging.Errors;
using Server;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 012 Messaging from the running program: the container's IMessenger gets the frames that the server
    /// stand-in pushes on the game's messaging WebSocket, and acknowledges handled ones back on it.
    /// </summary>
    [Collection("App")]
    public sealed class MessagingTests : IDisposable
    {
        /// <summary>
        /// Pushes go to this server path, and acknowledgements are read back from it.
        /// </summary>
        private const string MessagingPath = "messaging";

        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly IMessenger _messenger;

        public MessagingTests()
        {
            // Set before TestApp.Start so the messenger connects to this test's server; Dispose
            // clears it.
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            _messenger = _app.Resolve<IMessenger>();
        }

        /// <summary>
        /// "gift" payloads convert to this type; its public fields are named after the JSON keys.
        /// </summary>
        public class GiftDto
        {
            public string name;
            public int coins;
        }

        [Fact]
        public async Task A_pushed_message_reaches_its_subscribers_and_is_acknowledged_once()
        {
            // RunContinuationsAsynchronously keeps the awaiting test code from running inline
            // inside the messenger's handler call.
            var first = new TaskCompletionSource<Message<GiftDto>>(TaskCreationOptions.RunContinuationsAsynchronously);
            var second = new TaskCompletionSource<Message<GiftDto>>(TaskCreationOptions.RunContinuationsAsynchronously);
            // Two subscribers to the same type, each returning true: both must get m1, yet only
            // one ack may be sent.
            await _messenger.Subscribe<GiftDto>(m => { first.TrySetResult(m); return Task.FromResult(true); }, "gift", MessageReplayMode.ReplayAll);
            await _messenger.Subscribe<GiftDto>(m => { second.TrySetResult(m); return Task.FromResult(true); }, "gift", MessageReplayMode.ReplayAll);

            _server.Push(MessagingPath, Frame("m1", "gift", "{\"name\":\"Ann\",\"coins\":500}"));

            var received = await first.Task.WaitAsync(TimeSpan.FromSeconds(5));
            Assert.Equal("m1", received.MessageId);
            Assert.Equal("gift", received.MessageType);
            Assert.Equal("Ann", received.Payload.name);
            Assert.Equal(500, (await second.Task.WaitAsync(TimeSpan.FromSeconds(5))).Payload.coins);
            Assert.Equal(new[] { "{\"ack\":\"m1\"}" }, await AcksAfterSettling(1));
        }

        [Theory]
        [InlineData(MessageReplayMode.ReplayAll, new[] { "g1", "g2", "g3" }, new[] { "g1", "g2", "g3" })]
        [InlineData(MessageReplayMode.ReplayLast, new[] { "g3" }, new[] { "g3" })]
        [InlineData(MessageReplayMode.NoReplay, new string[0], new string[0])]
        public async Task A_late_subscriber_gets_the_waiting_messages_its_replay_mode_asks_for(
            MessageReplayMode mode, string[] replayed, string[] acknowledged)
        {
            // The three frames arrive while no "gift" subscriber exists, so they are left waiting.
            await ReceiveBeforeAnySubscriber(Frame("g1", "gift", "{\"coins\":1}"), Frame("g2", "gift", "{\"coins\":2}"), Frame("g3", "gift", "{\"coins\":3}"));

            var got = new ConcurrentQueue<string>();
            await _messenger.Subscribe<GiftDto>(m => { got.Enqueue(m.MessageId); return Task.FromResult(true); }, "gift", mode);

            // The replay has already happened by the time the awaited Subscribe completes, so no
            // wait is needed here.
            Assert.Equal(replayed, got.ToArray());
            Assert.Equal(acknowledged.Select(id => $"{{\"ack\":\"{id}\"}}"), await AcksAfterSettling(acknowledged.Length));
        }

        [Fact]
        public async Task A_message_no_subscriber_handles_waits_unacknowledged_for_the_next_subscriber()
        {
            var declined = new TaskCompletionSource<string>(TaskCreationOptions.RunContinuationsAsynchronously);
            // This handler returns false, meaning it did not handle m7.
            var token = await _messenger.Subscribe<GiftDto>(m => { declined.TrySetResult(m.MessageId); return Task.FromResult(false); }, "gift", MessageReplayMode.ReplayAll);
            _server.Push(MessagingPath, Frame("m7", "gift", "{\"coins\":7}"));
            Assert.Equal("m7", await declined.Task.WaitAsync(TimeSpan.FromSeconds(5)));
            // Disposing the token removes the declining subscriber before the next one registers.
            token.Dispose();
            // With an expected count of 0, AcksAfterSettling just waits its 100 ms and finds no
            // ack.
            Assert.Empty(await AcksAfterSettling(0));

            var got = new List<int>();
            // The new subscriber gets the waiting m7 on subscribing, and only at that point is m7
            // acknowledged.
            await _messenger.Subscribe<GiftDto>(m => { got.Add(m.Payload.coins); return Task.FromResult(true); }, "gift", MessageReplayMode.ReplayAll);

            Assert.Equal(new[] { 7 }, got);
            Assert.Equal(new[] { "{\"ack\":\"m7\"}" }, await AcksAfterSettling(1));
        }

        [Fact]
        public async Task A_payload_that_does_not_convert_is_not_handed_on_and_waits_for_another_subscriber()
        {
            var calls = 0;
            var marker = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            // The "marker" subscriber only shows when the frames pushed before its marker have
            // been processed.
            await _messenger.Subscribe<int>(m => { Interlocked.Increment(ref calls); return Task.FromResult(true); }, "count", MessageReplayMode.ReplayAll);
            await _messenger.Subscribe<GiftDto>(m => { marker.TrySetResult(true); return Task.FromResult(false); }, "marker", MessageReplayMode.ReplayAll);

            // The payload is a JSON object, which does not convert to int.
            _server.Push(MessagingPath, Frame("c1", "count", "{\"not\":\"a number\"}"));
            _server.Push(MessagingPath, Frame("x1", "marker", "{}"));
            await marker.Task.WaitAsync(TimeSpan.FromSeconds(5));

            // The int handler was never called, and c1 stays waiting for another subscriber.
            Assert.Equal(0, calls);
            var got = new List<string>();
            // A subscriber whose type fits the payload gets the waiting c1 as soon as it
            // subscribes.
            await _messenger.Subscribe<Dictionary<string, string>>(m => { got.Add(m.Payload["not"]); return Task.FromResult(true); }, "count", MessageReplayMode.ReplayAll);
            Assert.Equal(new[] { "a number" }, got);
        }

        [Fact]
        public async Task A_replay_last_whose_newest_payload_does_not_convert_keeps_the_waiting_messages()
        {
            await ReceiveBeforeAnySubscriber(Frame("g1", "gift", "{\"coins\":1}"), Frame("g2", "gift", "{\"coins\":2}"));

            // ReplayLast tries the newest waiting gift, g2, as an int; the conversion fails and
            // Subscribe throws.
            await Assert.ThrowsAsync<MessageConvertException>(() =>
                _messenger.Subscribe<int>(m => Task.FromResult(true), "gift", MessageReplayMode.ReplayLast));

            var got = new List<int>();
            // Both waiting messages are still there, in order, for a later ReplayAll subscriber.
            await _messenger.Subscribe<GiftDto>(m => { got.Add(m.Payload.coins); return Task.FromResult(true); }, "gift", MessageReplayMode.ReplayAll);
            Assert.Equal(new[] { 1, 2 }, got);
        }

        /// <summary>
        /// Opens the messaging connection with a subscriber of another kind, then pushes the frames and a
        /// marker after them: frames are handed on in order, so once the marker is in, the others are too.
        /// </summary>
        private async Task ReceiveBeforeAnySubscriber(params string[] frames)
        {
            // The marker handler returns false, so the marker is never acknowledged and never adds
            // to the acks that the tests count.
            var marker = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            await _messenger.Subscribe<GiftDto>(m => { marker.TrySetResult(true); return Task.FromResult(false); }, "marker", MessageReplayMode.ReplayAll);
            // Frames are handed on in order, so once the marker pushed after them has arrived,
            // every earlier frame has too.
            foreach (var frame in frames)
            {
                _server.Push(MessagingPath, frame);
            }
            _server.Push(MessagingPath, Frame("x", "marker", "{}"));
            await marker.Task.WaitAsync(TimeSpan.FromSeconds(5));
        }

        /// <summary>The acknowledgements the server got, once the expected count is in and a little more time has passed.</summary>
        private async Task<string[]> AcksAfterSettling(int expected)
        {
            var watch = Stopwatch.StartNew();
            // Polls every 20 ms until the expected count is in or 5 seconds have passed. It does
            // not fail on timeout; the caller's assert checks the count.
            while (Acks().Length < expected && watch.Elapsed < TimeSpan.FromSeconds(5))
            {
                await Task.Delay(20);
            }
            // The extra 100 ms gives any further acks time to arrive, so the caller's exact
            // comparison will catch them.
            await Task.Delay(100);
            return Acks();
        }

        /// <summary>
        /// Only requests with the method "WS", the frames the program sent on the socket, count as
        /// acks.
        /// </summary>
        private string[] Acks() => _server.RequestsTo(MessagingPath).Where(r => r.Method == "WS").Select(r => r.Body).ToArray();

        /// <summary>
        /// Frame("m1", "gift", "{\"coins\":1}") gives
        /// {"id":"m1","type":"gift","payload":{"coins":1}}; the payload is inserted as raw JSON,
        /// without quotes.
        /// </summary>
        private static string Frame(string id, string type, string payload) =>
            $"{{\"id\":\"{id}\",\"type\":\"{type}\",\"payload\":{payload}}}";

        public void Dispose()
        {
            // The app is disposed before the server it is connected to.
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
        }
    }
}
