/*
 * Drives the program's time challenges service against a local server. Each test sets the server's
 * answers, logs in through FeatureLogin, and then either calls the service or pushes messages. It
 * then checks what the service returns and which requests reached the server. The constructor
 * points the program at the server before the app starts, and Dispose undoes this in reverse
 * order.
 */
using System;
using System.Collections.Concurrent;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.TimeChallenges.API.Model;
using BRITEVEX.TimeChallenges.API.Service;
using Server;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125's time challenges in the started program: a feature's challenge read and started at the time challenges
    /// service, then kept up to date with the rule engine's progress (newer messages only) and the service's pushes
    /// until it is over.
    /// </summary>
    [Collection("App")]
    public sealed class TimeChallengesTests : IDisposable
    {
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private ILifetimeScope _session;

        public TimeChallengesTests()
        {
            // This is set before TestApp.Start, so the program starts with the server's address.
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
        }

        /// <summary>
        /// Every answer holds the same challenge, with only status and progress changing:
        /// goal.target 10 comes back as Target, conditions.bet 2 comes back as Conditions["bet"],
        /// and runId and laneId join into UniqueId "r-1_l-1".
        /// </summary>
        private static string Challenge(string status, double progress) =>
            $"{{\"id\":\"c-1\",\"laneId\":\"l-1\",\"runId\":\"r-1\",\"assetKeys\":[\"rules\"],\"status\":\"{status}\",\"ttl\":60000," +
            $"\"bundleId\":\"b-1\",\"state\":{{\"progress\":{progress},\"eventsCount\":1}},\"goal\":{{\"target\":10,\"conditions\":{{\"bet\":2}}}}}}";

        [Fact]
        public async Task AFeaturesChallengeIsReadAndStarted()
        {
            // One path has two answers: the test expects the first Get to receive the enqueued
            // InProgress challenge and the next Get the stored Launch one, which the service turns
            // into TimeChallengeInfoModel.Empty.
            _server.Store("time_challenges/dashes/single", Challenge("Launch", 0));
            _server.Enqueue("time_challenges/dashes/single", 200, Challenge("InProgress", 0));
            _server.Store("time_challenges/dashes/single/start", Challenge("InProgress", 0));
            _session = await FeatureLogin.LogIn(_app, _server);
            var service = _session.Resolve<ITimeChallengesService>();

            var challenge = await service.Get("dashes");
            Assert.Equal(("c-1", "dashes", "b-1", TimeChallengeStatus.InProgress, 10d, 2d), (challenge.Id, challenge.Feature, challenge.BundleId, challenge.Status, challenge.Target, challenge.Conditions["bet"]));
            // Exactly one request has reached the path at this point, and its query carries the
            // logged-in user's id.
            Assert.Contains("userId=7", Assert.Single(_server.RequestsTo("time_challenges/dashes/single")).Query);

            // A challenge not yet launched is none.
            Assert.Same(TimeChallengeInfoModel.Empty, await service.Get("dashes"));

            var started = await service.Start(challenge);
            Assert.Equal(("r-1_l-1", TimeChallengeStatus.InProgress), (started.UniqueId, started.Status));
            var start = Assert.Single(_server.RequestsTo("time_challenges/dashes/single/start"));
            Assert.Equal("POST", start.Method);
            // Query and body are checked together, so the check passes wherever the service puts
            // the id.
            Assert.Contains("challengeId=c-1", start.Query + start.Body);
        }

        [Fact]
        public async Task TheChallengeFollowsItsProgressUntilItIsOver()
        {
            // Progress starts at 2, and only p1 and the u1 update should raise ProgressUpdated: p2
            // is older (10 < 20) and p3 comes after Completed, so the test expects (5, InProgress)
            // and then (10, Completed).
            _server.Store("time_challenges/dashes/single", Challenge("InProgress", 2));
            _session = await FeatureLogin.LogIn(_app, _server);
            var challenge = await _session.Resolve<ITimeChallengesService>().Get("dashes");
            var seen = new BlockingCollection<(double, TimeChallengeStatus)>();
            challenge.ProgressUpdated += () => seen.Add((challenge.Progress, challenge.Status));

            _server.Push("messaging", Progress("p1", 5, 20));
            _server.Push("messaging", Progress("p2", 4, 10));
            _server.Push("messaging", $"{{\"id\":\"u1\",\"type\":\"time-challenges\",\"payload\":{{\"feature\":\"dashes\",\"challenges\":[{Challenge("Completed", 10)}]}}}}");
            _server.Push("messaging", Progress("p3", 7, 30));

            Assert.True(seen.TryTake(out var first, TimeSpan.FromSeconds(5)));
            Assert.True(seen.TryTake(out var second, TimeSpan.FromSeconds(5)));
            Assert.Equal(((5d, TimeChallengeStatus.InProgress), (10d, TimeChallengeStatus.Completed)), (first, second));
            // A third event here would mean p2 or p3 had been applied.
            Assert.False(seen.TryTake(out _, TimeSpan.FromMilliseconds(300)));
        }

        /// <summary>
        /// goal and userState are JSON texts held as string values, hence the escaped quotes.
        /// </summary>
        private static string Progress(string id, double progress, long timestamp) =>
            $"{{\"id\":\"{id}\",\"type\":\"RuleEngine.GoalProgressed\",\"payload\":{{\"packageId\":\"time_challenges\",\"ruleId\":\"rule\",\"laneId\":\"l-1\",\"runId\":\"r-1\"," +
            $"\"ruleEngineNotificationTs\":{timestamp},\"goal\":\"{{\\\"target\\\":10}}\",\"userState\":\"{{\\\"progress\\\":{progress},\\\"eventsCount\\\":2}}\"}}}}";

        public void Dispose()
        {
            // The session is null if login failed; otherwise it is disposed on the host's thread
            // before the app leaves.
            if (_session != null)
                _app.Host.Run(() => _session.Dispose());
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
        }
    }
}
