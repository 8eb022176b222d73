/*
 * Tests the signed-in player's level info end to end against a GameServerStandIn. Each test logs
 * in, stores JSON replies for the level_up paths, acts through the user info service, and then
 * checks both the values it exposes and the requests that reached the server. Dispose tears things
 * down in reverse: the session on the app's host, then the app, then the server, and finally the
 * environment variable.
 */
using System;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.Contracts.UserInfo;
using BRITEVEX.UserInfo;
using BRITEVEX.UserInfo.Commands;
using Server;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125's user info in the started program: the signed-in player's level read from the level service, an "xp-update"
    /// pushed over messaging applied to it, and a level-up at full progress sent to the level service with its rewards.
    /// </summary>
    [Collection("App")]
    public sealed class UserInfoTests : IDisposable
    {
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private ILifetimeScope _session;

        public UserInfoTests()
        {
            // This is set before TestApp.Start so the started program talks to this server. The
            // "App" collection keeps these tests from running at the same time, so they never
            // share this process-wide variable.
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
        }

        /// <summary>
        /// Builds a level reply in which experience is the level times 100, given as a string. For
        /// example, Level(12, 40) gives level 12, experience "1200", percent 40 and xpLeft "50".
        /// The rewards text is inserted unescaped into the nextRewards array, which is empty by
        /// default.
        /// </summary>
        private static string Level(int level, int percent, string rewards = "") =>
            $"{{\"level\":{level},\"experience\":\"{level * 100}\",\"progress\":{{\"percent\":{percent},\"xpLeft\":\"50\"}},\"nextRewards\":[{rewards}]}}";

        [Fact]
        public async Task TheLevelIsReadFromTheServerAndAPushedUpdateApplied()
        {
            _session = await FeatureLogin.LogIn(_app, _server);
            _server.Store("level_up/info", Level(12, 40, "{\"skuId\":0,\"skuData\":{\"amount\":2500.7}}"));
            var info = _session.Resolve<UserInfoService>();

            await _session.Resolve<RefreshUserLevelInfoCommand>().Execute();

            // Percent 40 comes out as the fraction 0.4, and the reward amount 2500.7 is shown as
            // "2501".
            Assert.Equal((12, 0.4f, "2501"), (info.UserLevel, info.Progress, info.NextLevelReward));
            Assert.Contains("userId=7", Assert.Single(_server.RequestsTo("level_up/info")).Query);

            var changed = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            info.ProgressChanged += () => changed.TrySetResult(true);
            // The payload is level 13 with percent 130 and no rewards. The envelope type
            // "xp-update" is what this push carries.
            _server.Push("messaging", $"{{\"id\":\"x1\",\"type\":\"xp-update\",\"payload\":{Level(13, 130)}}}");
            // WaitAsync throws a TimeoutException if ProgressChanged does not fire within five
            // seconds.
            await changed.Task.WaitAsync(TimeSpan.FromSeconds(5));

            // The pushed update keeps the reward shown; a progress past 100 counts as full.
            Assert.Equal((13, 1f, "2501"), (info.UserLevel, info.Progress, info.NextLevelReward));
        }

        [Fact]
        public async Task ALevelUpAtFullProgressIsSentAndGivesTheRewards()
        {
            _session = await FeatureLogin.LogIn(_app, _server);
            _server.Store("level_up/info", Level(12, 100));
            _server.Store("level_up/level-up", $"{{\"user\":{Level(13, 0)},\"shareToken\":\"t-13\"," +
                "\"levelUpRewards\":[{\"skuId\":0,\"skuData\":{\"amount\":9000}},{\"skuId\":1,\"skuData\":{\"amount\":12.9}}]}");
            var info = _session.Resolve<IUserInfoService>();
            // Refresh loads level 12 at percent 100, which is the full progress the level-up
            // needs.
            await info.Refresh();

            var rewards = await info.DoLevelUp();

            // Coins come from the skuId 0 reward (9000) and Xp from skuId 1. Its amount of 12.9
            // reads as 12, whereas the reward text in the first test is rounded.
            Assert.Equal((9000d, 12, "t-13"), (rewards.Coins, rewards.Xp, rewards.ShareToken));
            Assert.Equal(13, info.UserLevel);
            var request = Assert.Single(_server.RequestsTo("level_up/level-up"));
            Assert.Equal("POST", request.Method);
            // The query and the body are checked together, so the assertion holds wherever the
            // POST puts the level.
            Assert.Contains("level=12", request.Query + request.Body);
            // After the level-up the stored level is 13 at percent 0, so a second call returns the
            // shared Empty instance.
            Assert.Same(LevelUpRewards.Empty, await info.DoLevelUp());
        }

        public void Dispose()
        {
            // _session is null if a test failed before logging in. Otherwise it is disposed on the
            // app's host.
            if (_session != null)
                _app.Host.Run(() => _session.Dispose());
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
        }
    }
}
