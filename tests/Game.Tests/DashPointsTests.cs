/*
 * Runs the dash points service inside the started program against the server and checks the bar
 * model it builds. Each test goes through StartFeature, which stores the bundles, signs in,
 * answers the cards feature's pack requests on the bus and opens a lifetime scope tagged with
 * Scope, where the bootstrapper registers the service. The service then fetches the bar state over
 * HTTP or takes it from pushed messages. State builds the bar-state JSON the server stores or
 * pushes, and Dispose closes the scopes on the app's host before stopping the app and the server.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.DashPoints.API;
using BRITEVEX.DashPoints.API.Model;
using BRITEVEX.DashPoints.API.Register;
using BRITEVEX.DashPoints.API.Service;
using EventBus;
using EventBus.Events.Data;
using Server;
using SF.Common.Utils.Polling;
using SF.Common.Utils.Polling.Implementation;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125's dash points in the started program, registered in the signed-in session as the dashes feature's
    /// bootstrappers do: a feature's points-bar state fetched from the challenges points service, its rewards joined to
    /// their bundles and card packs (asked of the cards feature over the bus), then kept up to date by pushed state and
    /// points messages.
    /// </summary>
    [Collection("App")]
    public sealed class DashPointsTests : IDisposable
    {
        /// <summary>
        /// Used both as the tag of the feature's lifetime scope and as the name the bootstrapper
        /// and the per-scope polling registration match, so all three must stay the same string.
        /// </summary>
        private const string Scope = "DashesModule";

        /// <summary>
        /// Started as a field initializer, so its BaseUrl already exists when the constructor hands
        /// it to the app.
        /// </summary>
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private ILifetimeScope _session;
        private ILifetimeScope _feature;
        private IDisposable _cards;

        public DashPointsTests()
        {
            // Must be set before TestApp.Start, which reads the setting from the environment. The
            // variable is process-wide, so Dispose clears it, and the class sits in the shared
            // "App" collection, whose tests xUnit runs one at a time.
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
        }

        /// <summary>
        /// Three rewards listed out of threshold order: at 100 points a free one from b-1 and a
        /// purchasable one from b-2, and at 300 a free one from b-2. The expiry test passes a ttl
        /// of 300 so that the state lapses during the test.
        /// </summary>
        private static string State(int points, bool purchased, int ttl = 3600000) =>
            $"{{\"points\":{points},\"ttl\":{ttl},\"purchased\":{(purchased ? "true" : "false")},\"assetId\":\"a-1\",\"rewards\":[" +
            "{\"points\":300,\"bundle\":\"b-2\",\"type\":\"Free\",\"collected\":false,\"reward\":\"r-3\"}," +
            "{\"points\":100,\"bundle\":\"b-1\",\"type\":\"Free\",\"collected\":false,\"reward\":\"r-1\"}," +
            "{\"points\":100,\"bundle\":\"b-2\",\"type\":\"Purchasable\",\"collected\":false,\"reward\":\"r-2\"}]}";

        private async Task<IDashPointsService> StartFeature()
        {
            // Stored before sign-in so the bundles exist when the service joins rewards to them.
            // b-1's SKU unit carries card package pack-7, which makes the service ask the cards
            // feature; b-2 only carries a coin amount.
            _server.Store("bundles", "[{\"id\":\"b-1\",\"name\":\"Cards\",\"skuUnits\":[{\"id\":\"u-1\",\"skuId\":\"43\",\"multiplier\":1,\"data\":{\"packageId\":\"pack-7\"}}]}," +
                "{\"id\":\"b-2\",\"name\":\"Coins\",\"skuUnits\":[{\"id\":\"u-2\",\"skuId\":\"0\",\"multiplier\":1,\"data\":{\"amount\":5000}}]}]");
            _session = await FeatureLogin.LogIn(_app, _server);
            // The cards feature answers for its packs.
            _cards = _session.Resolve<IEventBusService>().SubscribeRequest<PacksAsked, PacksInfo>("BRITEVEX.Shared.Collectibles", "GetPackagesInfo",
                (asked, cts) => Task.FromResult(new PacksInfo { Ids = asked.Ids }));
            // A child of the session scope, tagged with Scope so that
            // InstancePerMatchingLifetimeScope gives one PollingService to the whole feature
            // scope.
            _feature = _session.BeginLifetimeScope(Scope, b =>
            {
                DashPointsApiBootstrapper<DashesInfo>.Register(Scope, b);
                b.RegisterType<PollingService>().As<IPollingService>().InstancePerMatchingLifetimeScope(Scope);
            });
            // Resolved from the feature scope, because only that scope holds the bootstrapper's
            // registrations.
            return _feature.Resolve<IDashPointsService>();
        }

        [Fact]
        public async Task TheBarStateIsFetchedWithItsBundlesAndCardPacksAndPushedPointsApplied()
        {
            // 150 points is past the 100-point threshold, short of 300, and the state is not
            // purchased.
            _server.Store("challenges_points/dashes/state", State(150, false));
            var service = await StartFeature();

            var model = await service.RefreshDashesBarData("sub-1");

            Assert.Same(model, service.DashPointsStateModel);
            // Exactly one fetch is made. Its query holds the sub-feature passed to
            // RefreshDashesBarData and the signed-in user's id.
            var request = Assert.Single(_server.RequestsTo("challenges_points/dashes/state"));
            Assert.Contains("subFeature=sub-1", request.Query);
            Assert.Contains("userId=7", request.Query);
            // Rewards sharing a threshold make one milestone; numbering starts at 1 with no zero-point milestone.
            Assert.Equal(new[] { (1, 100L, true), (2, 300L, false) }, model.Milestones.Select(m => (m.MilestoneIndex, m.PointsNeeded, m.IsReached)));
            var first = model.Milestones[0];
            // Milestone 1 is reached at 150 points, so its free reward (b-1) is collectable. Its
            // pack details come from the bus answer, which is why the package is pack-7 and the
            // rareness is 3.
            Assert.Equal((DashPointsRewardState.CollectAvailable, "b-1", "pack-7", 3), (first.FreeReward.State, first.FreeReward.BundleModel.Id, first.FreeReward.CardsPackageReward.PackageId, first.FreeReward.CardsPackageReward.Rareness));
            // The premium reward stays locked because the state is not purchased. b-2 has no card
            // package, so its PackageId is empty.
            Assert.Equal((DashPointsRewardState.Locked, "b-2", ""), (first.PremiumReward.State, first.PremiumReward.BundleModel.Id, first.PremiumReward.CardsPackageReward.PackageId));
            Assert.Same(model.Milestones[1], model.NextMilestone);

            // The handler runs on whichever thread raises the event, so the points pass through a
            // blocking collection and are taken with a timeout.
            var updates = new BlockingCollection<int>();
            service.DashesBarModelUpdated += () => updates.Add(service.DashPointsStateModel.CurrentPoints);
            _server.Push("messaging", "{\"id\":\"m1\",\"type\":\"dash-points-update\",\"payload\":{\"points\":320}}");
            _server.Push("messaging", "{\"id\":\"m2\",\"type\":\"dash-points-update\",\"payload\":{\"points\":200}}");

            Assert.True(updates.TryTake(out var points, TimeSpan.FromSeconds(5)));
            Assert.True(updates.TryTake(out var after, TimeSpan.FromSeconds(5)));
            // Points never go down; reaching 300 makes the last milestone's free reward collectable.
            Assert.Equal((320, 320), (points, after));
            // The model is updated in place rather than replaced.
            Assert.Same(model, service.DashPointsStateModel);
            Assert.Equal((true, DashPointsRewardState.CollectAvailable), (model.Milestones[1].IsReached, model.Milestones[1].FreeReward.State));
            Assert.True(model.IsAllMilestonesCompleted);
        }

        [Fact]
        public async Task AWaitingReaderGetsThePushedStateAndAnInvalidStateIsFetchedAgain()
        {
            // Nothing is stored on the server here, so GetData has nothing to return until a state
            // arrives.
            var service = await StartFeature();
            var waiting = service.GetData(CancellationToken.None);
            Assert.False(waiting.IsCompleted);

            // A full 100-point purchased state, pushed under the StateMessage type.
            _server.Push("messaging", "{\"id\":\"s1\",\"type\":\"dash-points-state-v2\",\"payload\":" + State(100, true) + "}");

            var model = await waiting.WaitAsync(TimeSpan.FromSeconds(5));
            Assert.Equal((100, true), (model.CurrentPoints, model.IsPurchased));
            // The state is purchased, so the premium reward at the 100-point milestone is
            // collectable.
            Assert.Equal(DashPointsRewardState.CollectAvailable, model.Milestones[0].PremiumReward.State);
            Assert.True(model.IsMilestoneReached);
            // The pushed state was enough, and no fetch was made.
            Assert.Empty(_server.RequestsTo("challenges_points/dashes/state"));

            // A state without rewards is no state: the reader then fetches it.
            var updated = new TaskCompletionSource<bool>();
            // TrySetResult is used because the event may fire more than once.
            service.DashesBarModelUpdated += () => updated.TrySetResult(true);
            _server.Push("messaging", "{\"id\":\"s2\",\"type\":\"dash-points-state-v2\",\"payload\":{\"points\":5,\"assetId\":\"a-1\",\"rewards\":[]}}");
            await updated.Task.WaitAsync(TimeSpan.FromSeconds(5));
            // Empty is a shared instance and is compared by reference.
            Assert.Same(DashPointsStateModel.Empty, service.DashPointsStateModel);

            // Stored only now, so the fetch that GetData starts sees 310 points.
            _server.Store("challenges_points/dashes/state", State(310, true));
            var fetched = await service.GetData(CancellationToken.None);
            Assert.Equal(310, fetched.CurrentPoints);
            // Only this GetData fetched; the earlier read used the pushed state.
            Assert.Single(_server.RequestsTo("challenges_points/dashes/state"));
        }

        [Fact]
        public async Task AnExpiredStateIsMarkedExpiredAndFetchedAgain()
        {
            // The queued 200 answer, with its short ttl, goes to the first fetch. Later fetches
            // get the stored 40-point state.
            _server.Enqueue("challenges_points/dashes/state", 200, State(120, false, 300));
            _server.Store("challenges_points/dashes/state", State(40, false));
            var service = await StartFeature();
            var seen = new BlockingCollection<DashPointsStateModel>();
            // Records each model the service publishes, in order.
            service.DashesBarModelUpdated += () => seen.Add(service.DashPointsStateModel);

            var first = await service.RefreshDashesBarData("");

            Assert.Equal(120, first.CurrentPoints);
            Assert.True(seen.TryTake(out var built, TimeSpan.FromSeconds(5)));
            Assert.True(seen.TryTake(out var expired, TimeSpan.FromSeconds(5)));
            Assert.True(seen.TryTake(out var fetched, TimeSpan.FromSeconds(5)));
            // Three updates arrive in order. First the built 120-point model, the same object
            // RefreshDashesBarData returned. Then the shared Expired model once the 300 ttl
            // lapses. Then the refetched 40-point state.
            Assert.Equal((first, DashPointsStateModel.Expired, 40), (built, expired, fetched.CurrentPoints));
            // Two fetches are made: the first one and the refetch after expiry.
            Assert.Equal(2, _server.RequestsTo("challenges_points/dashes/state").Count);
        }

        /// <summary>The dashes bar's names for its points, as its own provider gives them.</summary>
        public sealed class DashesInfo : IDashesApiInfoProvider
        {
            /// <summary>
            /// Matches the dashes segment of the state path the tests read,
            /// challenges_points/dashes/state.
            /// </summary>
            public string FeatureName => "dashes";
            /// <summary>
            /// Message types the service listens for. The tests push points updates and full states
            /// under these names.
            /// </summary>
            public string UpdateMessage => "dash-points-update";
            public string StateMessage => "dash-points-state-v2";
        }

        private sealed class PacksAsked : IFastDeserializable
        {
            public string[] Ids;

            /// <summary>
            /// Reads the cards request's Packages list and keeps only each entry's PackageId.
            /// </summary>
            public void Deserialize(IDictionary<string, object> data) =>
                Ids = ((IEnumerable<IDictionary<string, object>>)data["Packages"]).Select(p => (string)p["PackageId"]).ToArray();
        }

        private sealed class PacksInfo : IFastSerializable
        {
            public string[] Ids;

            /// <summary>
            /// Gives one entry per asked id, each with rareness 3, count 5 and no card types. The
            /// rareness is what the first test checks.
            /// </summary>
            public IDictionary<string, object> Serialize() => new Dictionary<string, object>
            {
                ["SlotoCardsInfo"] = Ids.Select(id => (IDictionary<string, object>)new Dictionary<string, object>
                {
                    ["PackageId"] = id, ["Rareness"] = 3, ["Count"] = 5, ["CardTypes"] = new IDictionary<string, object>[0]
                }).ToArray()
            };
        }

        public void Dispose()
        {
            // Each field is null-checked, because a test may fail before StartFeature sets it.
            _cards?.Dispose();
            // Scopes are disposed on the app's host, the feature scope before its parent session
            // scope.
            if (_feature != null)
                _app.Host.Run(() => _feature.Dispose());
            if (_session != null)
                _app.Host.Run(() => _session.Dispose());
            _app.Dispose();
            _server.Dispose();
            // Cleared so the next test in the collection starts without this server's address.
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
        }
    }
}
