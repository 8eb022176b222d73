/*
 * Starts the program against a test server and exercises the art engine in two ways. The math
 * tests resolve an IArtEngineMath, either the default one or one picked by engine version through
 * an Autofac index. They feed it art-config text and conditions with a message of player values.
 * The messaging tests load a messenger manager with pairs of message type and feature id, push
 * frames over the server's messaging socket, and read both what the manager broadcasts and which
 * acknowledgements the server received. Those checks wait with timeouts and short settle delays,
 * because routing and acknowledging happen after the push returns.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ArtEngine.Core.ArtEngine;
using ArtEngine.Core.ArtEngine.Contract;
using ArtEngine.Core.ArtEngine.Implementation;
using Autofac.Features.Indexed;
using Core.Crashes;
using JsonParser.Implementation;
using Messaging;
using Server;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 016 ArtEngine core from the running program: the engine's math (by engine version) evaluates
    /// art-config text and conditions against a message, and its messenger manager routes the feature
    /// messages the server pushes into the engine.
    /// </summary>
    [Collection("App")]
    public sealed class ArtEngineCoreArtEngineTests : IDisposable
    {
        /// <summary>
        /// Path of the socket on which the server pushes frames and receives acknowledgements.
        /// </summary>
        private const string MessagingPath = "messaging";

        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;

        public ArtEngineCoreArtEngineTests()
        {
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
        }

        /// <summary>
        /// Resolves the math registered for that engine version. The Autofac index throws when no
        /// math is registered under the key.
        /// </summary>
        private IArtEngineMath Math(int version) => _app.Resolve<IIndex<int, IArtEngineMath>>()[version];

        /// <summary>
        /// A new message on each call. "field" holds the name of another key, "coins", which the
        /// nested {{field}} lookup resolves through.
        /// </summary>
        private static IDataMessage Player() => new Message(new Dictionary<string, object>
        {
            { "name", "Ann" }, { "level", 7 }, { "vip", true }, { "coins", 1234567 }, { "field", "coins" }
        });

        [Fact]
        public void Art_config_text_and_conditions_are_evaluated_against_the_message()
        {
            var math = Math(ArtEngineCoreModule.ParserMathVersion);
            var player = Player();

            // Trace: {{field}} becomes {coins}, which is 1234567, shown as 1.2M by $F2. The $T
            // block picks gold because level 7 >= 7. The two $S blocks compare the name with Ann
            // and Bob, giving True and False.
            Assert.Equal("Ann won 1.2M coins, gold tier, ann=True, named=False",
                math.ModifyName("{name} won $F2[{{field}}] coins, $T[{level} >= 7?gold:silver] tier, " +
                                "ann=$S[StringEquals({name},Ann)], named=$S[StringEquals({name},Bob)]", player));
            Assert.Equal("5 | 1.23 | 3 | 1,234,567", math.ModifyName("$F0[4.2] | $F1[1.239] | $F3[2.6] | $F3[{coins}]", player));
            Assert.True(math.GetCondition("$C[{level} > 5 && {vip}]", player));
            Assert.False(math.GetCondition("$C[{level} > 5 && $S[StringEquals({name},Bob)]]", player));
            // An empty condition counts as true.
            Assert.True(math.GetCondition("", player));
        }

        [Fact]
        public void Text_the_engine_cannot_read_is_reported_thrown_and_as_a_condition_is_false()
        {
            var math = Math(ArtEngineCoreModule.ParserMathVersion);
            var reported = new List<Exception>();
            // Collects every exception the reporter sends out during the two calls below.
            _app.Resolve<IExceptionReporter>().ExceptionReporting += reported.Add;

            // The stray closing brace makes the text unreadable. ModifyName throws, while
            // GetCondition on the next line reports the text and returns false.
            Assert.Throws<ArgumentException>(() => math.ModifyName("{name} won}", Player()));
            Assert.False(math.GetCondition("$C[{level}} > 5]", Player()));

            Assert.NotEmpty(reported);
            // Every report starts with the module's crash-sender info followed by a newline.
            Assert.All(reported, e => Assert.StartsWith(ArtEngineCoreModule.CrashSenderInfo + "\n", e.Message));
            Assert.Contains(reported, e => e.Message.Contains("Incorrect condition $C[{level}} > 5]"));
        }

        [Fact]
        public void The_default_math_computes_M_blocks_and_conditions_with_spaces_and_functions_from_the_first_call()
        {
            var math = _app.Resolve<IArtEngineMath>();
            var message = new Message(new Dictionary<string, object> { { "name", "Ann" }, { "n", 16 }, { "vip", true } });

            // {n} is 16 and sqrt(16) is 4, so the $M block gives 20.
            Assert.Equal("Ann: 20", math.ModifyName("{name}: $M[{n} + sqrt(16)]", message));
            Assert.True(math.GetCondition("$C[{n} > 5 && {vip}]", message));
        }

        [Fact]
        public void The_default_math_computes_a_bracketed_group_followed_by_an_operator()
        {
            var math = _app.Resolve<IArtEngineMath>();
            var message = new Message(new Dictionary<string, object> { { "name", "Ann" }, { "n", 16 } });

            // ({n} + 4) * 2 with n = 16 gives 20 * 2 = 40: the bracket is evaluated before the
            // multiplication.
            Assert.Equal("Ann: 40", math.ModifyName("{name}: $M[({n} + 4) * 2]", message));
        }

        [Fact]
        public void A_ternary_branch_may_hold_an_M_block()
        {
            var message = new Message(new Dictionary<string, object> { { "n", 16 } });

            // With n = 16 the condition holds and the branch's $M block gives 16 - 10 = 6. The
            // parser math does the same with level 7, giving 7 + 1 = 8.
            Assert.Equal("6 coins", _app.Resolve<IArtEngineMath>().ModifyName("$T[{n} > 5?$M[{n} - 10]:0] coins", message));
            Assert.Equal("8 coins", Math(ArtEngineCoreModule.ParserMathVersion).ModifyName("$T[{level} >= 7?$M[{level} + 1]:0] coins", Player()));
        }

        [Fact]
        public void A_number_is_formatted_where_it_stands_not_inside_a_longer_one()
        {
            // Only the standalone 5 is formatted, as 5.00. The 5 inside 15 is left as it is.
            Assert.Equal("5.00 of 15", _app.Resolve<IArtEngineMath>().StrToFormat("5 of 15", "#,0"));
        }

        [Fact]
        public void The_parser_math_calls_its_math_functions_in_M_blocks()
        {
            var math = Math(ArtEngineCoreModule.ParserMathVersion);

            Assert.Equal("Ann: 5", math.ModifyName("{name}: $M[sqrt(16) + 1]", Player()));
        }

        [Fact]
        public async Task Pushed_feature_messages_are_routed_into_the_engine_and_acknowledged()
        {
            // Each broadcast lands here as a tuple, and Take waits up to 5 s for the next one.
            var routed = new BlockingCollection<(string type, string feature, Dictionary<string, object> data)>();
            var manager = LoadedManager(routed, ("feature.progress", "wheel"));

            _server.Push(MessagingPath, Frame("p1", "feature.progress", "{\"coins\":1500}"));

            var (type, feature, data) = Take(routed);
            Assert.Equal(("feature.progress", "wheel"), (type, feature));
            Assert.Equal(1500L, Convert.ToInt64(data["coins"]));
            // The push is acknowledged exactly once, with its frame id.
            Assert.Equal(new[] { Ack("p1") }, await AcksAfterSettling(1));
            manager.Dispose();
        }

        [Fact]
        public async Task A_message_type_two_features_listen_to_reaches_the_engine_once_per_feature()
        {
            var routed = new BlockingCollection<(string type, string feature, Dictionary<string, object> data)>();
            var manager = LoadedManager(routed, ("feature.progress", "wheel"), ("feature.progress", "bonus"));

            _server.Push(MessagingPath, Frame("p2", "feature.progress", "{\"coins\":5}"));

            // The two broadcasts are sorted before comparing, so the order in which the features
            // receive them does not matter.
            var features = new[] { Take(routed).feature, Take(routed).feature }.OrderBy(f => f);
            Assert.Equal(new[] { "bonus", "wheel" }, features);
            Assert.Equal(new[] { Ack("p2") }, await AcksAfterSettling(1));
            // No third broadcast: one per listening feature.
            Assert.Empty(routed);
            manager.Dispose();
        }

        [Fact]
        public async Task Once_the_manager_is_disposed_a_pushed_message_is_not_routed_and_waits_for_the_next_engine()
        {
            var routed = new BlockingCollection<(string type, string feature, Dictionary<string, object> data)>();
            var manager = LoadedManager(routed, ("feature.progress", "wheel"));
            _server.Push(MessagingPath, Frame("p3", "feature.progress", "{}"));
            // Makes sure the first manager was routing before it is disposed.
            Take(routed);

            manager.Dispose();
            // After disposal, p4 is neither broadcast nor acknowledged, and only p3's
            // acknowledgement is present. The frame reaches the next manager once it has loaded.
            await PushAndSettle(Frame("p4", "feature.progress", "{\"coins\":4}"));

            Assert.Empty(routed);
            Assert.Equal(new[] { Ack("p3") }, Acks());
            var next = LoadedManager(routed, ("feature.progress", "bonus"));
            Assert.Equal(4L, Convert.ToInt64(Take(routed).data["coins"]));
            Assert.Equal(new[] { Ack("p3"), Ack("p4") }, await AcksAfterSettling(2));
            next.Dispose();
        }

        /// <summary>
        /// The engine's messenger manager, loaded with the "messages" block of an art config and
        /// broadcasting into the engine as the engine hooks it.
        /// </summary>
        private IMessengerManager LoadedManager(
            BlockingCollection<(string type, string feature, Dictionary<string, object> data)> routed,
            params (string messageType, string featureId)[] messages)
        {
            var manager = _app.Resolve<IMessengerManager>();
            // The handler is attached before LoadArt, so a message held back and handed over while
            // the next manager loads is caught as well.
            manager.BroadcastMessage += (type, feature, data) => routed.Add((type, feature, data));
            // Builds the "messages" array, for example
            // [{"messageType":"feature.progress","featureId":"wheel"}] for one pair.
            var config = "[" + string.Join(",", messages.Select(m =>
                $"{{\"messageType\":\"{m.messageType}\",\"featureId\":\"{m.featureId}\"}}")) + "]";
            manager.LoadArt(SlotEngineExt.ParseJArray(JsonArray.Parse(config)), CancellationToken.None);
            return manager;
        }

        /// <summary>
        /// Pushes the frame and a marker after it that a subscriber of its own declines: frames are
        /// handed on in order, so once the marker is in, the frame has been handled too.
        /// </summary>
        private async Task PushAndSettle(string frame)
        {
            // Continuations run asynchronously, so TrySetResult inside the subscriber does not run
            // the awaiting test code inline on the messenger's call.
            var marker = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            using (await _app.Resolve<IMessenger>().Subscribe<object>(m => { marker.TrySetResult(true); return Task.FromResult(false); },
                       "marker", MessageReplayMode.ReplayAll))
            {
                _server.Push(MessagingPath, frame);
                _server.Push(MessagingPath, Frame("x", "marker", "{}"));
                // WaitAsync throws TimeoutException if the marker has not come through within 5 s.
                await marker.Task.WaitAsync(TimeSpan.FromSeconds(5));
            }
            // A short extra wait leaves time for any acknowledgement of the frame to reach the
            // server before the caller reads it.
            await Task.Delay(100);
        }

        private static T Take<T>(BlockingCollection<T> collection)
        {
            Assert.True(collection.TryTake(out var item, TimeSpan.FromSeconds(5)), "nothing was routed into the engine");
            return item;
        }

        /// <summary>The acknowledgements the server got, once the expected count is in and a little more time has passed.</summary>
        private async Task<string[]> AcksAfterSettling(int expected)
        {
            var watch = Stopwatch.StartNew();
            // Polls every 20 ms until enough acknowledgements are in or 5 s pass, then returns
            // whatever is there. The caller's equality check therefore fails on too few as well as
            // on too many.
            while (Acks().Length < expected && watch.Elapsed < TimeSpan.FromSeconds(5))
            {
                await Task.Delay(20);
            }
            await Task.Delay(100);
            return Acks();
        }

        /// <summary>
        /// Acknowledgements are the socket messages, marked with the method "WS", that the client
        /// sent on the messaging path.
        /// </summary>
        private string[] Acks() => _server.RequestsTo(MessagingPath).Where(r => r.Method == "WS").Select(r => r.Body).ToArray();

        private static string Ack(string id) => $"{{\"ack\":\"{id}\"}}";

        /// <summary>
        /// For example Frame("p1", "feature.progress", "{\"coins\":1500}") gives
        /// {"id":"p1","type":"feature.progress","payload":{"coins":1500}}. The payload goes in as
        /// raw JSON, not as a quoted string.
        /// </summary>
        private static string Frame(string id, string type, string payload) =>
            $"{{\"id\":\"{id}\",\"type\":\"{type}\",\"payload\":{payload}}}";

        public void Dispose()
        {
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
        }
    }
}
