using System;
using System.Linq;
using System.Threading.Tasks;
using System.Web;
using Autofac;
using BRITEVEX.Collections.Api.Api;
using BRITEVEX.Collections.Api.Configs;
using BRITEVEX.Contracts.Session;
using BRITEVEX.Shared.Common.Model;
using Newtonsoft.Json.Linq;
using Server;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 043's collections calls from the started program: ICollectionApi in a signed-in session (the
    /// "Authenticated" scope with the game session, as the login opens it) against the server stand-in.
    /// </summary>
    [Collection("App")]
    public sealed class CollectionsApiTests : IDisposable
    {
        /// <summary>
        /// One stored set in the server's JSON form, where status "COMPLETED" should parse to
        /// CollectionsStatus.Completed and the single collection, positions and reward are checked
        /// field by field.
        /// </summary>
        private const string PetsSet = "{\"name\":\"pets\",\"status\":\"COMPLETED\",\"sessionUid\":\"u-9\"," +
            "\"collections\":[{\"id\":3,\"name\":\"cat\",\"count\":2,\"icons\":[11,12],\"positions\":[0,4]}]," +
            "\"rewards\":[{\"rewardType\":\"coins\",\"info\":{\"amount\":500}}],\"storedRewards\":[]}";

        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;

        public CollectionsApiTests()
        {
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            // Set before TestApp.Start so the started app sees them; Dispose clears both so later
            // tests in the "App" collection don't inherit them.
            Environment.SetEnvironmentVariable("GAME_SETTING_server_minimal_response_times_ms", "50");
            _app = TestApp.Start();
        }

        /// <summary>
        /// Each call opens a fresh child scope of the app container, which the caller owns and
        /// disposes with using.
        /// </summary>
        private ILifetimeScope LogIn() =>
            _app.Container.BeginLifetimeScope("Authenticated", b => b.RegisterInstance(new GameSession("7", "s-1")).As<IGameSession>());

        [Fact]
        public async Task A_sets_state_is_read_for_the_sessions_player()
        {
            _server.Store("client/state/pets", PetsSet);

            using (var scope = LogIn())
            {
                var set = await scope.Resolve<ICollectionApi>().GetCollectionsState("pets");

                Assert.Equal(CollectionsStatus.Completed, set.status);
                var item = Assert.Single(set.collections);
                Assert.Equal((3, "cat", 2), (item.id, item.name, item.count));
                Assert.Equal(new[] { 0, 4 }, item.positions);
                Assert.Equal("coins", Assert.Single(set.rewards).rewardType);
                // Single also proves the call made exactly one request to this path.
                var request = _server.RequestsTo("client/state/pets").Single();
                Assert.Equal("POST", request.Method);
                var query = HttpUtility.ParseQueryString(request.Query);
                // This call sends the player id as userId, while the batched call below sends
                // user_id; each test pins its own spelling.
                Assert.Equal(("7", "s-1"), (query["userId"], query["sessionId"]));
            }
        }

        [Fact]
        public async Task Several_sets_are_read_in_one_call_naming_each_set()
        {
            // The batched reply is a JSON array; the second set has no sessionUid or rewards, and
            // "EMPTY" should map to CollectionsStatus.Empty.
            _server.Store("client/state", "[" + PetsSet + ",{\"name\":\"cars\",\"status\":\"EMPTY\",\"collections\":[]}]");

            using (var scope = LogIn())
            {
                var sets = await scope.Resolve<ICollectionApi>().GetSegmentedCollectionsStates(new[] { "pets", "cars" });

                Assert.Equal(new[] { "pets", "cars" }, sets.Select(s => s.name));
                Assert.Equal(CollectionsStatus.Empty, sets[1].status);
                var query = HttpUtility.ParseQueryString(_server.RequestsTo("client/state").Single().Query);
                Assert.Equal(("7", "s-1"), (query["user_id"], query["sessionId"]));
                // The set names travel as a JSON array inside one query value, so the decoded
                // value is parsed with JArray.
                Assert.Equal(new[] { "pets", "cars" }, JArray.Parse(query["collectionSetNames"]).Values<string>());
            }
        }

        [Fact]
        public async Task An_item_action_is_sent_as_json_and_retried_after_a_server_error()
        {
            // Replies are queued per path and served in order: first a 503, then a 200 carrying a
            // one-set array.
            _server.Enqueue("client/pets", 503);
            _server.Enqueue("client/pets", 200, "[" + PetsSet + "]");

            using (var scope = LogIn())
            {
                var sets = await scope.Resolve<ICollectionApi>().ApplyCollectionItemAction("pets", 3, "claim", "g-1");

                Assert.Equal("pets", Assert.Single(sets).name);
                var requests = _server.RequestsTo("client/pets");
                // Two PUTs show the 503 led to a second attempt; its body is compared as JSON, so
                // key order and spacing don't matter.
                Assert.Equal(2, requests.Count);
                Assert.All(requests, r => Assert.Equal("PUT", r.Method));
                Assert.True(JToken.DeepEquals(JObject.Parse("{\"actionType\":\"claim\",\"collectionId\":3,\"guid\":\"g-1\"}"), JObject.Parse(requests[1].Body)));
            }
        }

        public void Dispose()
        {
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_minimal_response_times_ms", null);
        }
    }
}
