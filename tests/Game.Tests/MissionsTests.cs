/*
 * Covers the missions service and the missions progress service of a logged-in session. A
 * milestone's progress is fetched and mapped task by task, and a missing milestone gives the
 * shared empty model. Goal text must parse the same under a comma-decimal culture. Pushed rule
 * engine messages are raised as progress or completion events. Each test logs in itself, so
 * Dispose frees a session only when one exists.
 */
using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.Missions.API.Models;
using BRITEVEX.Missions.API.Service;
using Server;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125's missions in the started program: a milestone's progress read from the missions service (each task's goal
    /// values and its rule's progress), and the rule engine's goal messages raised as progress and completion events.
    /// </summary>
    [Collection("App")]
    public sealed class MissionsTests : IDisposable
    {
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private ILifetimeScope _session;

        public MissionsTests()
        {
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
        }

        [Fact]
        public async Task AMilestonesProgressIsReadWithItsTasks()
        {
            // Goal values and state entries are matched by propertyName: the goal's value 50,
            // spins as the text 10 and assetKey bet-x, and the state's value 20 and spins 0.004,
            // which the test expects to read as 0.
            _server.Store("saga/missions/m-1/milestones/ms-1/progress",
                "{\"tasks\":[{\"ruleId\":\"r-1\",\"taskId\":\"t-1\",\"laneId\":\"l-1\",\"status\":\"ACTIVE\"," +
                "\"goal\":{\"values\":[{\"propertyName\":\"value\",\"value\":50},{\"propertyName\":\"spins\",\"value\":\"10\"},{\"propertyName\":\"assetKey\",\"value\":\"bet-x\"}]}," +
                "\"state\":{\"entries\":[{\"propertyName\":\"value\",\"value\":20},{\"propertyName\":\"spins\",\"value\":0.004}]}}]}");
            _session = await FeatureLogin.LogIn(_app, _server);

            var milestone = await _session.Resolve<IMissionsService>().GetMilestoneProgressAsync("saga", "m-1", "ms-1", CancellationToken.None);

            var task = Assert.Single(milestone.Tasks);
            Assert.Equal(("t-1", 50d, 10d, "bet-x"), (task.TaskId, task.GoalValue, task.Spins, task.AssetKey));
            Assert.Equal(("r-1", 20d, 0d, "l-1"), (task.ProgressModel.RuleId, task.ProgressModel.CurrentProgress, task.ProgressModel.SpinsAmount, task.ProgressModel.LaneId));
            // The single progress request carries user id 7 in its query.
            Assert.Contains("user_id=7", Assert.Single(_server.RequestsTo("saga/missions/m-1/milestones/ms-1/progress")).Query);

            // No milestone at the service: the empty milestone.
            Assert.Same(MilestoneProgressModel.Empty,
                await _session.Resolve<IMissionsService>().GetMilestoneProgressAsync("saga", "m-1", "ms-2", CancellationToken.None));
        }

        [Fact]
        public async Task AGoalsDecimalTextIsReadAlikeWhereTheDeviceUsesADecimalComma()
        {
            // The goal value is the text 2.5 with a dot; de-DE uses a comma as its decimal
            // separator, and the test still expects 2.5.
            _server.Store("saga/missions/m-1/milestones/ms-1/progress",
                "{\"tasks\":[{\"ruleId\":\"r-1\",\"taskId\":\"t-1\",\"laneId\":\"l-1\",\"status\":\"ACTIVE\",\"goal\":{\"values\":[{\"propertyName\":\"value\",\"value\":\"2.5\"}]}," +
                "\"state\":{\"entries\":[{\"propertyName\":\"value\",\"value\":1}]}}]}");
            // The login happens before the culture changes, so only the progress read runs under
            // de-DE.
            _session = await FeatureLogin.LogIn(_app, _server);
            var culture = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                var milestone = await _session.Resolve<IMissionsService>().GetMilestoneProgressAsync("saga", "m-1", "ms-1", CancellationToken.None);
                Assert.Equal(2.5d, Assert.Single(milestone.Tasks).GoalValue);
            }
            finally
            {
                // Restores the previous culture even when the assertion fails, so later code on
                // this thread keeps its culture.
                CultureInfo.CurrentCulture = culture;
            }
        }

        [Fact]
        public async Task TheRuleEnginesGoalMessagesAreRaisedAsProgressAndCompletion()
        {
            _session = await FeatureLogin.LogIn(_app, _server);
            var progress = _session.Resolve<IMissionsProgressService>();
            var progressed = new BlockingCollection<RuleProgressModel>();
            var completed = new BlockingCollection<RuleProgressModel>();
            progress.MissionRuleProgressedEvent += progressed.Add;
            progress.MissionRuleCompleted += completed.Add;

            // A progressed message with value 30 that is not achieved, then an achieved one with
            // value 50; the first is expected on the progress event with spins 4 taken from the
            // userState entries, the second on the completion event as complete.
            _server.Push("messaging", Goal("p1", "RuleEngine.GoalProgressed", 30, false));
            _server.Push("messaging", Goal("p2", "RuleEngine.GoalAchieved", 50, true));

            Assert.True(progressed.TryTake(out var step, TimeSpan.FromSeconds(5)));
            Assert.Equal(("r-1", 30d, 4d, false, "l-1"), (step.RuleId, step.CurrentProgress, step.SpinsAmount, step.IsComplete, step.LaneId));
            Assert.True(completed.TryTake(out var done, TimeSpan.FromSeconds(5)));
            Assert.Equal((50d, true), (done.CurrentProgress, done.IsComplete));
        }

        /// <summary>
        /// The userState is JSON text inside a string value, with entries for value and spins;
        /// achieved.ToString gives True or False, lowercased here to a JSON literal.
        /// </summary>
        private static string Goal(string id, string type, double value, bool achieved) =>
            $"{{\"id\":\"{id}\",\"type\":\"{type}\",\"payload\":{{\"ruleId\":\"r-1\",\"laneId\":\"l-1\",\"goalAchieved\":{achieved.ToString().ToLowerInvariant()}," +
            $"\"userState\":\"{{\\\"entries\\\":[{{\\\"propertyName\\\":\\\"value\\\",\\\"value\\\":{value}}},{{\\\"propertyName\\\":\\\"spins\\\",\\\"value\\\":4}}]}}\"}}}}";

        public void Dispose()
        {
            // _session is null when the login never ran, and then there is nothing to dispose.
            if (_session != null)
                _app.Host.Run(() => _session.Dispose());
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
        }
    }
}
