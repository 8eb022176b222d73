/*
 * Tests the personal-jackpots feature of the started, signed-in program against a test server.
 * Messages go out on one topic through the event bus, and the feature's answers are caught by the
 * constructor's subscriptions into one queue that Next drains in order. A key's jackpot value
 * comes from the prize-pool formula the server returns for it, and later pool pushes or bet
 * changes recompute it. Failures and duplicate keys come back as error messages that carry the
 * key.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using Autofac;
using BRITEVEX.PersonalJackpots.API.Data;
using BonusGame.Api.Model.Dto;
using BRITEVEX.Orchestrator.Registration;
using EventBus;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Server;
using SF.Common.View;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125's personal jackpots in the started program: a slot's keys on "BRITEVEX.PersonalJackpots" fetch the jackpot
    /// type's state from the server (the server stand-in) and tell of a bonus game to restore, the values are worked out from each jackpot's prize-pool
    /// formula and published, and follow the group's prize-pool pushes and the slot's bet; failures are published as
    /// errors with the key.
    /// </summary>
    [Collection("App")]
    public sealed class PersonalJackpotsTests : IDisposable
    {
        /// <summary>
        /// Every message the tests send and every subscription share this topic, so the feature
        /// only sees and answers traffic on it.
        /// </summary>
        private const string Topic = "BRITEVEX.PersonalJackpots";
        private const string State = "";

        /// <summary>
        /// The content root is unique per instance so concurrent runs never share files, and
        /// Dispose deletes it.
        /// </summary>
        private readonly string _root = Path.Combine(Path.GetTempPath(), "personal-jackpots-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;
        /// <summary>
        /// Handlers enqueue on the host while the test thread dequeues, hence a concurrent queue.
        /// Pool and bet updates share UpdateInfoDto, so they are wrapped in tuples tagged "pool" or
        /// "bet" to tell them apart.
        /// </summary>
        private readonly ConcurrentQueue<object> _published = new ConcurrentQueue<object>();
        private readonly IDisposable[] _subscriptions;

        public PersonalJackpotsTests()
        {
            // Both settings must be in place before TestApp.Start, which reads them while
            // starting.
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            _session = FeatureLogin.LogIn(_app, _server).GetAwaiter().GetResult();
            var bus = _app.Resolve<IEventBusService>();
            // Subscribing inside Host.Run keeps bus access on the host; the handles are kept so
            // Dispose can end them.
            _subscriptions = _app.Host.Run(() => new[]
            {
                bus.Subscribe<PersonalJackpotsInfoDto>(Topic, "PersonalJackpots.InitializedModel", m => _published.Enqueue(m)),
                bus.Subscribe<UpdateInfoDto>(Topic, "PersonalJackpots.MessageUpdatePrizePool", m => _published.Enqueue(("pool", m))),
                bus.Subscribe<UpdateInfoDto>(Topic, "PersonalJackpots.ResponseUpdatedModelWithNewBet", m => _published.Enqueue(("bet", m))),
                bus.Subscribe<ErrorInfoDto>(Topic, "PersonalJackpots.Error", m => _published.Enqueue(m)),
                bus.Subscribe<object>(Topic, "PersonalJackpots.AdditionalRewardsExist", m => _published.Enqueue(m))
            });
        }

        [Fact]
        public void WorksOutTheJackpotsFromTheServerAndFollowsThePoolsAndTheBet()
        {
            // The mini jackpot's formula is prizePool+totalBet*2, seeded with a pool of 100.
            _server.Store(State, "{\"jackpots\":[{\"type\":\"pj_mini\",\"prizePool\":{\"prizePoolType\":\"mini\",\"prizePool\":100," +
                                 "\"expression\":\"prizePool+totalBet*2\"}}],\"clientInfo\":[{\"type\":\"BONUS_GAME_RESTORED\",\"value\":\"b-9\"}]}");

            Send("PersonalJackpots.AddKeys", new PersonalJackpotsData { Key = "cg", GroupKey = "g1", CurrentTotalBet = 5 });

            var info = Next<PersonalJackpotsInfoDto>();
            Assert.Equal("cg", info.Key);
            // With the bet of 5 the formula gives 100 + 5*2 = 110.
            Assert.Equal(110, info.jackpots.Single().currentJackpotValue.Value);
            // The added key goes to the server as the jackpot type.
            Assert.Contains("jackpotType=cg", _server.RequestsTo(State).Single().Body);
            // The BONUS_GAME_RESTORED client info arrives through the AdditionalRewardsExist
            // subscription, carrying its value as the guid.
            Assert.Equal("b-9", Next<BonusGameData>().Guid);

            // Group g1's mini pool rises to 200, so the value becomes 200 + 5*2 = 210 and the old
            // 110 becomes the previous value.
            _server.Push("messaging", "{\"id\":\"m1\",\"type\":\"chips.collecting.update.g1\",\"payload\":{\"groupId\":\"g1\",\"prizePools\":[{\"id\":\"mini\",\"amount\":200}]}}");
            var pool = Next<(string, UpdateInfoDto)>();
            Assert.Equal(("pool", "cg"), (pool.Item1, pool.Item2.Key));
            Assert.Equal(110, pool.Item2.JackpotsData.Single().previousJackpotValue.Value);
            Assert.Equal(210, pool.Item2.JackpotsData.Single().currentJackpotValue.Value);

            // The pool stays at 200 and the bet becomes 50, giving 200 + 50*2 = 300.
            Send("PersonalJackpots.RequestChangeBet", new PersonalJackpotsData { Key = "cg", CurrentTotalBet = 50 });
            var bet = Next<(string, UpdateInfoDto)>();
            Assert.Equal("bet", bet.Item1);
            Assert.Equal(300, bet.Item2.JackpotsData.Single().currentJackpotValue.Value);
        }

        [Fact]
        public void PublishesErrorsWithTheKey()
        {
            // Nothing stored: the stand-in answers 404; the error popup shows, then the error is published.
            Send("PersonalJackpots.AddKeys", new PersonalJackpotsData { Key = "cg", GroupKey = "g1" });
            // The error is published only after the popup is dismissed, so the test waits for its
            // button and taps it first.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<ButtonNode>(Root(), "btn_ok")) != null);
            _app.Host.Run(() => FeatureLogin.Find<ButtonNode>(Root(), "btn_ok").Tap());
            var unavailable = Next<ErrorInfoDto>();
            Assert.Equal(("cg", StatusCodeDto.ServiceNotAvailable), (unavailable.Key, unavailable.StatusCode));

            // "other" was never added, so a bet change for it is refused.
            Send("PersonalJackpots.RequestChangeBet", new PersonalJackpotsData { Key = "other", CurrentTotalBet = 5 });
            var unknown = Next<ErrorInfoDto>();
            Assert.Equal(("other", StatusCodeDto.KeyNotExist), (unknown.Key, unknown.StatusCode));
        }

        [Fact]
        public void AKeyAddedTwiceBeforeTheServerAnswersIsInitializedOnceAndTheSecondIsToldTheKeyExists()
        {
            _server.Store(State, "{\"jackpots\":[{\"type\":\"pj_mini\",\"prizePool\":{\"prizePoolType\":\"mini\",\"prizePool\":100," +
                                 "\"expression\":\"prizePool+totalBet*2\"}}]}");
            var data = new PersonalJackpotsData { Key = "cg", GroupKey = "g1", CurrentTotalBet = 5 };

            // Two of the slot's parts add the same key at once, before the server has answered either.
            _app.Host.Run(() =>
            {
                // Both publishes run in one host call, so the second arrives before the server has
                // answered the first.
                _app.Resolve<IEventBusService>().Publish(Topic, "PersonalJackpots.AddKeys", data);
                _app.Resolve<IEventBusService>().Publish(Topic, "PersonalJackpots.AddKeys", data);
            });

            Assert.Equal("cg", Next<PersonalJackpotsInfoDto>().Key);
            var exists = Next<ErrorInfoDto>();
            Assert.Equal(("cg", StatusCodeDto.KeyAlreadyExist), (exists.Key, exists.StatusCode));
            // The duplicate is answered with an error message alone, without the popup.
            Assert.Null(_app.Host.Run(() => FeatureLogin.Find<ButtonNode>(Root(), "btn_ok")));
        }

        private ContainerNode Root() => ((ViewContext)_app.Resolve<IModulesOrchestrator>().RootViewContext).View;

        private void Send(string name, PersonalJackpotsData data) =>
            _app.Host.Run(() => _app.Resolve<IEventBusService>().Publish(Topic, name, data));

        /// <summary>
        /// Blocks until an item is dequeued; an item of another type fails the test instead of
        /// being skipped.
        /// </summary>
        private T Next<T>()
        {
            object item = null;
            FeatureLogin.WaitUntil(() => _published.TryDequeue(out item));
            return Assert.IsType<T>(item);
        }

        public void Dispose()
        {
            // Subscriptions and the session are disposed on the host, before the app and the
            // server that they use.
            _app.Host.Run(() =>
            {
                foreach (var subscription in _subscriptions)
                    subscription.Dispose();
                _session.Dispose();
            });
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            // A leftover temp directory is not worth failing the test over, so IO errors are
            // ignored.
            try { Directory.Delete(_root, true); } catch (IOException) { }
        }
    }
}
