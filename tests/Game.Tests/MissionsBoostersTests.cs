/*
 * Reads a feature's boosters after login and then follows server pushes. Init names the feature
 * and Get fetches its boosters. The service's BoostersUpdated and ProgressUpdated events are
 * collected into blocking collections, so the test can wait on them with timeouts.
 */
using System;
using System.Collections.Concurrent;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.MissionsBoosters.API.Model;
using BRITEVEX.MissionsBoosters.API.Service;
using Server;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125's mission boosters in the started program: a feature's boosters read from the mission boosters service (an
    /// active one with its rule's progress), the boosters the server pushes for the feature, and the rule engine's goal
    /// messages of the boosters' package.
    /// </summary>
    [Collection("App")]
    public sealed class MissionsBoostersTests : IDisposable
    {
        /// <summary>
        /// Two boosters: an active progress multiplier whose rule gives lane l-1, target 100,
        /// progress 20 and 3 events, and a freeSpins booster with no data; the test expects
        /// freeSpins to come out as type None with progress 0.
        /// </summary>
        private const string Boosters =
            "[{\"type\":\"progressMultiplier\",\"status\":\"Active\",\"data\":{\"rule\":{\"laneId\":\"l-1\",\"goal\":{\"target\":100},\"state\":{\"progress\":20,\"eventsCount\":3}}}}," +
            "{\"type\":\"freeSpins\",\"status\":\"AvailableForPurchase\"}]";

        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        /// <summary>
        /// Set inside the test after login, so Dispose disposes it only when the login ran.
        /// </summary>
        private ILifetimeScope _session;

        public MissionsBoostersTests()
        {
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
        }

        [Fact]
        public async Task AFeaturesBoostersAreReadAndFollowed()
        {
            _server.Store("mission_boosters/saga/info", Boosters);
            _session = await FeatureLogin.LogIn(_app, _server);
            var service = _session.Resolve<IMissionsBoostersService>();
            var pushed = new BlockingCollection<MissionsBoosterModel[]>();
            var progress = new BlockingCollection<MissionsBoostersProgressMessageModel>();
            service.BoostersUpdated += pushed.Add;
            service.ProgressUpdated += progress.Add;
            // Init comes before Get; for the feature saga the single request is expected at
            // mission_boosters/saga/info with userId=7 in its query.
            service.Init("saga");

            var boosters = await service.Get();

            Assert.Equal((MissionBoostersType.ProgressMultiplier, MissionsBoostersBoosterStatus.Active, "l-1", 20d, 3, 100d),
                (boosters[0].Type, boosters[0].Status, boosters[0].FeatureId, boosters[0].Progress, boosters[0].Events, boosters[0].TargetValue));
            Assert.Equal((MissionBoostersType.None, MissionsBoostersBoosterStatus.AvailableForPurchase, 0d), (boosters[1].Type, boosters[1].Status, boosters[1].Progress));
            Assert.Contains("userId=7", Assert.Single(_server.RequestsTo("mission_boosters/saga/info")).Query);

            // The pushed message's type names the feature and its payload carries the same two
            // boosters, so one update with two entries is expected.
            _server.Push("messaging", $"{{\"id\":\"b1\",\"type\":\"mission.boosters.saga\",\"payload\":{{\"boosters\":{Boosters}}}}}");
            Assert.True(pushed.TryTake(out var update, TimeSpan.FromSeconds(5)));
            Assert.Equal(2, update.Length);

            _server.Push("messaging", Goal("g1", "missions"));
            _server.Push("messaging", Goal("g2", "mission_boosters"));
            // Of the two goal messages, which differ only in id and packageId, exactly one
            // progress update is expected: lane l-1, progress 40, 5 events, target 100 and
            // timestamp 9 from ruleEngineNotificationTs; the last take checks that no second
            // update arrives within 200 ms.
            Assert.True(progress.TryTake(out var step, TimeSpan.FromSeconds(5)));
            Assert.Equal(("l-1", 40d, 5, 100d, 9L), (step.featureId, step.totalProgress, step.totalEvents, step.targetProgress, step.timestamp));
            Assert.False(progress.TryTake(out _, TimeSpan.FromMilliseconds(200)));
        }

        /// <summary>
        /// goal and userState are sent as JSON text inside string values, hence the escaped quotes.
        /// </summary>
        private static string Goal(string id, string package) =>
            $"{{\"id\":\"{id}\",\"type\":\"RuleEngine.GoalProgressed\",\"payload\":{{\"packageId\":\"{package}\",\"laneId\":\"l-1\",\"ruleEngineNotificationTs\":9," +
            "\"goal\":\"{\\\"target\\\":100}\",\"userState\":\"{\\\"progress\\\":40,\\\"eventsCount\\\":5}\"}}";

        public void Dispose()
        {
            if (_session != null)
                _app.Host.Run(() => _session.Dispose());
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
        }
    }
}
