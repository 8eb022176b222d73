/*
 * Signs the program in against a test server and resolves the arena rewards service from the
 * session's lifetime scope. Each test first stores or queues the server's answers, then lists or
 * collects rewards. It checks the parsed results and the query strings the service sent. The base
 * URL is set before the program starts, the login finishes in the constructor before any service
 * is resolved, and Dispose undoes both in reverse.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.ArenaRewards.API;
using BRITEVEX.ArenaRewards.API.Model.Enums;
using Server;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125/ArenaRewards in the signed-in program: the player's active arena rewards and collecting one, from the arena
    /// rewards service (the server stand-in).
    /// </summary>
    [Collection("App")]
    public sealed class ArenaRewardsTests : IDisposable
    {
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;

        public ArenaRewardsTests()
        {
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            // Blocks until sign-in completes, because an xUnit constructor cannot await.
            _session = FeatureLogin.LogIn(_app, _server).GetAwaiter().GetResult();
        }

        [Fact]
        public async Task ListsTheActiveRewardsAndCollectsOne()
        {
            // The stored list holds a null entry after r1. Assert.Single below expects only r1 to
            // come back from it.
            _server.Store("active", "[{\"rewardId\":\"r1\",\"bundleId\":\"b1\"},null]");
            _server.Store("collect", "{\"rewardResults\":[{\"skuId\":\"200060\",\"statusCode\":0,\"result\":{\"gameId\":\"g7\"}}]}");
            var rewards = _session.Resolve<IArenaRewardsService>();

            // Asking for r1 and r2 sends a single request whose query carries the rewardIds
            // parameter.
            var active = Assert.Single(await rewards.GetActive("r1", "r2"));
            var collected = await rewards.Collect("r1");

            Assert.Equal(("r1", "b1"), (active.RewardId, active.BundleId));
            Assert.Contains("rewardIds", _server.RequestsTo("active").Single().Query);
            Assert.Equal(ArenaRewardCollectStatus.SuccessWithRequests, collected.Status);
            Assert.Equal(("200060", "g7"), (collected.Rewards.Single().SkuId, collected.Rewards.Single().GameId));
            Assert.Contains("rewardId=r1", _server.RequestsTo("collect").Single().Query);
        }

        [Fact]
        public async Task AFailedCollectIsAServerErrorAndNoIdsAskNothing()
        {
            // Queues a 404 for the next collect call. The service turns it into a ServerError
            // result with no rewards instead of throwing.
            _server.Enqueue("collect", 404);
            var rewards = _session.Resolve<IArenaRewardsService>();

            var collected = await rewards.Collect("r1");

            Assert.Equal(ArenaRewardCollectStatus.ServerError, collected.Status);
            Assert.Empty(collected.Rewards);
            // Called with no ids, GetActive returns an empty list, and the next line shows that no
            // request went to the active path.
            Assert.Empty(await rewards.GetActive());
            Assert.Empty(_server.RequestsTo("active"));
        }

        public void Dispose()
        {
            // The session scope is disposed on the host before the program itself is disposed.
            _app.Host.Run(() => _session.Dispose());
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
        }
    }
}
