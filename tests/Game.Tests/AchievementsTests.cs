using System;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.Achievements.API.Model;
using BRITEVEX.Achievements.API.Service;
using Server;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125's achievements in the started program: the signed-in player's achievements read by id from the
    /// achievements service, and the rule engine's goal messages moving the progress of the one they name (a message
    /// older than the last one applied, or of another package, changes nothing).
    /// </summary>
    [Collection("App")]
    public sealed class AchievementsTests : IDisposable
    {
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        /// <summary>
        /// Set only after login, so it stays null if the test fails before that point.
        /// </summary>
        private ILifetimeScope _session;

        public AchievementsTests()
        {
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
        }

        /// <summary>
        /// userState and goal are JSON strings escaped inside the payload, and timestamp gives both
        /// the message id and ruleEngineNotificationTs. For example, Goal("x", "g-1", 40, 5) has id
        /// "m5", progress 40 and eventsCount 2.
        /// </summary>
        private static string Goal(string package, string guid, double progress, long timestamp) =>
            $"{{\"id\":\"m{timestamp}\",\"type\":\"RuleEngine.GoalProgressed\",\"payload\":{{\"packageId\":\"{package}\",\"laneId\":\"{guid}\"," +
            $"\"userState\":\"{{\\\"progress\\\":{progress},\\\"eventsCount\\\":2}}\",\"goal\":\"{{\\\"target\\\":100}}\",\"ruleEngineNotificationTs\":{timestamp}}}}}";

        [Fact]
        public async Task AchievementsAreReadAndTheRuleEngineMovesTheirProgress()
        {
            _server.Store("achievementInfoList", "[{\"achievementId\":\"a1\",\"goalInfoList\":[{\"guid\":\"g-1\",\"status\":\"ACTIVE\"," +
                "\"goal\":\"{\\\"target\\\":100,\\\"conditions\\\":{\\\"bet\\\":5}}\",\"userState\":\"{\\\"progress\\\":10}\"}]}]");
            _session = await FeatureLogin.LogIn(_app, _server);

            var achievement = Assert.Single(await _session.Resolve<IAchievementsService>().GetAchievementsInfo(new[] { "a1" }));

            Assert.Equal(("a1", "g-1", 10d, 100d, 5d), (achievement.Id, achievement.UniqueId, achievement.Progress, achievement.Target, achievement.Conditions["bet"]));
            Assert.Contains("achievementIds=a1", Assert.Single(_server.RequestsTo("achievementInfoList")).Body);

            var seen = new System.Collections.Concurrent.ConcurrentQueue<double>();
            // The queue lets the handler enqueue while the wait below reads Count.
            achievement.ProgressUpdated += () => seen.Enqueue(achievement.Progress);
            // The four pushes: ts 5 applies 40, ts 4 is older, dashes_daily is another package,
            // and ts 7 applies 60, so seen is 40, 60.
            _server.Push("messaging", Goal("achievements_daily", "g-1", 40, 5));
            _server.Push("messaging", Goal("achievements_daily", "g-1", 20, 4));
            _server.Push("messaging", Goal("dashes_daily", "g-1", 90, 6));
            _server.Push("messaging", Goal("achievements_daily", "g-1", 60, 7));

            FeatureLogin.WaitUntil(() => seen.Count == 2);
            Assert.Equal(new[] { 40d, 60d }, seen.ToArray());
            Assert.Equal(2, achievement.EventsCount);
        }

        public void Dispose()
        {
            // The session is disposed through the app's host, like the other calls into the app.
            if (_session != null)
                _app.Host.Run(() => _session.Dispose());
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
        }
    }
}
