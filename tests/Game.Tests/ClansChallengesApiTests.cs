/*
 * Tests the clan challenges service and the challenge reward service of a logged-in session
 * against the local server in _server. Each test stores JSON responses under route keys, resolves
 * the service from the session scope, and calls it. It then checks the mapped models or the
 * requests the server recorded. The constructor starts a fresh server, points the app at it
 * through an environment variable, then starts the app and logs in. Dispose undoes this in reverse
 * order. A route left unstored makes the call fail, and the failure tests use that to reach the
 * empty results.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.Bundles.API.Model;
using BRITEVEX.ClansChallenges.API.Public;
using BRITEVEX.ClansChallenges.API.Public.Model;
using BRITEVEX.ClansChallenges.API.Public.Service;
using DynamicConfig;
using Newtonsoft.Json.Linq;
using Server;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 040's clan challenges in the started program: a clan's challenges listed for the asked feature types, one
    /// challenge in full with its milestone rewards and their bundles, and a milestone reward collected, all from the
    /// clan challenges server (the server stand-in).
    /// </summary>
    [Collection("App")]
    public sealed class ClansChallengesApiTests : IDisposable
    {
        /// <summary>
        /// Route prefix for clan-7's challenges. The list route appends "features/" and the asked
        /// feature names joined by commas, in the order asked. The single-challenge route appends
        /// the challenge id.
        /// </summary>
        private const string ChallengesPath = "clan_challenges/v2/clan/clan-7/challenges/";

        /// <summary>
        /// xUnit builds a new instance of the class for each test, so every test gets its own
        /// server, app and session. The "App" collection keeps these tests from running in parallel
        /// with others that set the same process-wide environment variables.
        /// </summary>
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;

        public ClansChallengesApiTests()
        {
            // Set before TestApp.Start, so the app that starts next sees this test's server
            // address.
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            // Constructors cannot await, so the login task is blocked on here. Every test resolves
            // its services from this session scope.
            _session = FeatureLogin.LogIn(_app, _server).GetAwaiter().GetResult();
            // Bundles b-1 and b-2 are stored for every test; they are the bundle ids the reward
            // entries below refer to.
            _server.Store("bundles", "[{\"id\":\"b-1\",\"name\":\"Milestone\",\"skuUnits\":[{\"id\":\"u-1\",\"skuId\":\"0\",\"multiplier\":1,\"data\":{\"amount\":5000}}]}," +
                "{\"id\":\"b-2\",\"name\":\"Final\",\"skuUnits\":[{\"id\":\"u-2\",\"skuId\":\"0\",\"multiplier\":1,\"data\":{\"amount\":9000}}]}]");
        }

        [Fact]
        public async Task ListsTheClansChallengesOfTheAskedFeaturesByPosition()
        {
            // The server gives ch-2 (position 2) before ch-1 (position 1), plus a third entry
            // whose challenge id is empty.
            _server.Store(ChallengesPath + "features/Communal,Mascot", "{\"challenges\":[" +
                "{\"challengeId\":\"ch-2\",\"feature\":\"Mascot\",\"position\":2,\"challengeEndsInMillis\":3600000,\"goal\":50,\"progress\":20}," +
                "{\"challengeId\":\"ch-1\",\"feature\":\"Mascot\",\"position\":1,\"challengeStartsInMillis\":60000}," +
                "{\"challengeId\":\"\",\"feature\":\"Mascot\",\"position\":3}]}");

            var list = await _session.Resolve<IClanChallengesService>()
                .GetShortChallengesList("clan-7", new[] { ClanChallengesFeatureType.Communal, ClanChallengesFeatureType.Mascot });

            // Worked case: positions 2, 1, 3 come back as ch-1 then ch-2. The entry with the empty
            // id at position 3 is not in the list at all.
            Assert.Equal(new[] { "ch-1", "ch-2" }, list.Select(c => c.ChallengeId));
            // ch-1 has only challengeStartsInMillis (60000), so it counts as not started.
            Assert.True(((ChallengeShortModel)list[0]).IsNotStartedYet);
            var running = (ChallengeShortModel)list[1];
            Assert.Equal((50, 20, ClanChallengesFeatureType.Mascot), (running.Goal, running.Progress, running.FeatureType));
            // challengeEndsInMillis 3600000 is one hour from the time of the response. The 59 to
            // 61 minute window leaves room for the time between the request and this check.
            Assert.InRange(running.ExpirationDate, DateTime.UtcNow.AddMinutes(59), DateTime.UtcNow.AddMinutes(61));
        }

        [Fact]
        public async Task AFailedListIsEmpty()
        {
            // No list route is stored for this test, so the server's answer fails.
            var list = await _session.Resolve<IClanChallengesService>().GetShortChallengesList("clan-7", new[] { ClanChallengesFeatureType.Mascot });

            // The failure gives an empty list rather than an exception. Exactly one request was
            // recorded, so the call did not retry.
            Assert.Empty(list);
            Assert.Single(_server.RequestsTo(ChallengesPath + "features/Mascot"));
        }

        [Fact]
        public async Task GetsOneChallengeWithItsRewardsCollectedOrReady()
        {
            // r-1 carries an inline rewardResponse bundle; r-2 (the milestone at 50) carries none.
            _server.Store(ChallengesPath + "ch-2", "{\"challengeId\":\"ch-2\",\"feature\":\"Mascot\",\"position\":2,\"challengeEndsInMillis\":3600000,\"goal\":50,\"progress\":20,\"rewards\":[" +
                "{\"bundleId\":\"b-1\",\"progressPosition\":10,\"rewardId\":\"r-1\",\"milestoneId\":1,\"rewardResponse\":{\"id\":\"b-1\",\"name\":\"Milestone\",\"skuUnits\":[{\"id\":\"u-1\",\"skuId\":\"0\",\"multiplier\":1,\"data\":{\"amount\":5000}}]}}," +
                "{\"bundleId\":\"b-2\",\"progressPosition\":50,\"rewardId\":\"r-2\",\"milestoneId\":2}]}");

            var challenge = await _session.Resolve<IClanChallengesService>().GetFullChallenge("clan-7", "ch-2");

            Assert.Equal("ch-2", challenge.ChallengeId);
            // The reward with a rewardResponse reads as collected.
            Assert.True(challenge.GetRewardById("r-1").IsCollected);
            var final = challenge.GetFinalReward();
            // The final reward is r-2, the last milestone, with its bundle model b-2.
            Assert.Equal(("r-2", "b-2", true), (final.RewardId, final.BundleModel.Id, final.IsReadyToCollect));
        }

        /// <summary>A challenge not started yet is got without its rewards, though the server lists them.</summary>
        [Fact]
        public async Task AChallengeNotStartedYetIsGotWithoutItsRewards()
        {
            // The stored challenge lists reward r-2 even though it has not started.
            _server.Store(ChallengesPath + "ch-1", "{\"challengeId\":\"ch-1\",\"feature\":\"Mascot\",\"position\":1,\"challengeStartsInMillis\":60000,\"goal\":50,\"rewards\":[" +
                "{\"bundleId\":\"b-2\",\"progressPosition\":50,\"rewardId\":\"r-2\",\"milestoneId\":2}]}");

            var challenge = await _session.Resolve<IClanChallengesService>().GetFullChallenge("clan-7", "ch-1");

            Assert.Equal(("ch-1", true), (challenge.ChallengeId, challenge.IsNotStartedYet));
            // Assert.Same checks for the shared Empty instance, not just an equal value.
            Assert.Same(ChallengeRewardModel.Empty, challenge.GetFinalReward());
            Assert.Empty(challenge.GetMidRewards());
        }

        [Fact]
        public async Task ACommunalChallengesRewardsShowTheirCustomImages()
        {
            // The asset with id "9" holds an entry named ChallengeRewardCustomImage. The reward's
            // assetId 9 links to it.
            _server.Store("assets", "[{\"id\":\"9\",\"data\":[{\"name\":\"ChallengeRewardCustomImage\",\"type\":1,\"data\":\"https://cdn.test/r.png\"}]}]");
            _server.Store(ChallengesPath + "ch-3", "{\"challengeId\":\"ch-3\",\"feature\":\"Communal\",\"position\":1,\"challengeEndsInMillis\":3600000,\"goal\":10,\"progress\":2,\"rewards\":[" +
                "{\"bundleId\":\"b-1\",\"progressPosition\":10,\"rewardId\":\"r-1\",\"milestoneId\":1,\"assetId\":9}]}");

            var challenge = await _session.Resolve<IClanChallengesService>().GetFullChallenge("clan-7", "ch-3");

            // ch-3 has a single reward, so that reward is also the final one. Its icon URL is
            // taken from the linked asset entry.
            Assert.Equal("https://cdn.test/r.png", challenge.GetFinalReward().CustomIconUrl);
        }

        [Fact]
        public async Task CollectsAMilestoneRewardAsABundle()
        {
            // The collect route answers with the bundle JSON that Collect maps to a BundleModel.
            _server.Store("clan_challenges/v2/collect", "{\"id\":\"b-1\",\"name\":\"Milestone\",\"skuUnits\":[{\"id\":\"u-1\",\"skuId\":\"0\",\"multiplier\":1,\"data\":{\"amount\":5000}}]}");

            var bundle = await _session.Resolve<IClanChallengesRewardService>().Collect("clan-7", "ch-2", "r-1");

            Assert.Equal("b-1", bundle.Id);
            // The ids travel in the JSON body of the single recorded request, not in the route.
            var body = JObject.Parse(_server.RequestsTo("clan_challenges/v2/collect").Single().Body);
            Assert.Equal(("clan-7", "ch-2", "r-1"), ((string)body["clanId"], (string)body["challengeId"], (string)body["rewardId"]));
        }

        [Fact]
        public async Task AFailedCollectGivesTheEmptyBundle()
        {
            // No collect route is stored, so the request fails.
            var bundle = await _session.Resolve<IClanChallengesRewardService>().Collect("clan-7", "ch-2", "r-1");

            // The failure yields the shared BundleModel.Empty instance rather than null or an
            // exception.
            Assert.Same(BundleModel.Empty, bundle);
        }

        public void Dispose()
        {
            // The session scope is disposed on the app's host through Host.Run. The order is
            // session, then app, then server; the environment variable is cleared last so the next
            // test starts from a clean setting.
            _app.Host.Run(() => _session.Dispose());
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
        }
    }
}
