/*
 * Checks that the extra picks service asks the payment server for pick rewards only when the
 * player's flags include the ExtraPicksIndication segment. The payment server path is set in
 * dynamic config before sign-in, on the same server as the game. The test first asks with no
 * segments, then reloads the flags with the two extenders the sign-in uses and asks again.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Segmentation.Extenders;
using BRITEVEX.Shared.ExtraPicksIndication.Service;
using DynamicConfig;
using Newtonsoft.Json.Linq;
using Server;
using SF.Common.Utils.TaskResultNode;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125's extra picks indication in the signed-in program: a payment page's options' extra picks read from the
    /// payment service (its pickRewards call) for a player in the feature's segment, and nothing asked for one who is not.
    /// </summary>
    [Collection("App")]
    public sealed class ExtraPicksIndicationTests : IDisposable
    {
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;

        public ExtraPicksIndicationTests()
        {
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            // Points the payment server path at the same server, under payments/, where the test
            // stores pickRewards and counts the requests to it.
            _app.Resolve<DynamicConfigStore>().Set("stage_data:blast_payment_server_path", _server.BaseUrl + "payments/");
            _session = FeatureLogin.LogIn(_app, _server).GetAwaiter().GetResult();
        }

        [Fact]
        public async Task ReadsThePicksOfAPaymentPagesOptionsOnlyInTheFeaturesSegment()
        {
            _server.Store("payments/pickRewards", "{\"rewards\":[{\"paymentPageOptionId\":11,\"pickAmount\":2},{\"paymentPageOptionId\":12,\"pickAmount\":5}]}");
            var service = _session.Resolve<IExtraPicksIndicationService>();

            // Signed in with no segments, the service returns an empty result and makes no call to
            // the server.
            Assert.Empty((await service.GetPaymentRewards(3, new[] { 11, 12 })).ExtraPicksRewards);
            Assert.Empty(_server.RequestsTo("payments/pickRewards"));

            // The player's flags are read again, now with the feature's segment.
            _server.Store("game_features/v2", new JObject { ["segmentIds"] = new JArray((int)GameFeature.ExtraPicksIndication), ["featureIds"] = new JArray() }.ToString());
            // Running the get and save extenders again replaces the stored flags with the new
            // segment list.
            await new TaskResultNodeChain(_session.Resolve<GetGameFeaturesExtender>(), _session.Resolve<SaveGameFeaturesExtender>()).Execute();

            var picks = await service.GetPaymentRewards(3, new[] { 11, 12 });

            // Options 11 and 12 map to their pickAmount values, 2 and 5, in the order the server
            // gave them.
            Assert.Equal(new[] { (11, 2), (12, 5) }, picks.ExtraPicksRewards.Select(r => (r.Key, r.Value)));
            var request = Assert.Single(_server.RequestsTo("payments/pickRewards"));
            Assert.Contains("paymentPageType=3", request.Query);
            Assert.Contains("optionId", request.Query);
            // s-1 is the session id of the GameSession that FeatureLogin registers in the
            // Authenticated scope.
            Assert.Contains("sessionId=s-1", request.Query);
        }

        public void Dispose()
        {
            _app.Host.Run(() => _session.Dispose());
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
        }
    }
}
