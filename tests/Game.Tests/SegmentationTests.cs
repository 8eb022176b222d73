/*
 * A hand-built "Authenticated" scope holds the game session and the two extenders, which run in
 * the order given by TaskResultNodeChain; afterwards FeaturesStorage, which also answers as
 * IFeatureProvider, holds the profile made from the server's answer. ServerAnswers sets the stored
 * answer for game_features/v2 before each load or refresh. The tests then check the request body,
 * the stored profile, the provider's answers, the FeaturesReady announcements on the "General" bus
 * channel, and targeted refreshes through IUpdateSpecificFeaturesCommand. Each scope is disposed
 * by its test through using; Dispose only stops the app and server and clears the setting.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.Contracts.Session;
using BRITEVEX.Segmentation;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Segmentation.API.Commands;
using BRITEVEX.Segmentation.Extenders;
using BRITEVEX.Shared.Common.Model;
using EventBus;
using Newtonsoft.Json.Linq;
using Server;
using SF.Common.Utils.TaskResultNode;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The player's feature flags (099, 100) in the started program. The login is not in the build: a test
    /// logs in as the login does once the player has signed in: it opens the "Authenticated" scope with the
    /// game session and runs 099's loading steps (GetGameFeaturesExtender, then SaveGameFeaturesExtender)
    /// in one flow. 099 waits for no bus event; those steps are what loads the flags.
    /// </summary>
    [Collection("App")]
    public sealed class SegmentationTests : IDisposable
    {
        private const string FeaturesPath = "game_features/v2";

        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;

        public SegmentationTests()
        {
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
        }

        /// <summary>
        /// The defaults "7" and "s-1" are what the first test expects to find as userId and
        /// sessionId in the request body.
        /// </summary>
        private async Task<ILifetimeScope> LogIn(string userId = "7", string sessionId = "s-1")
        {
            // The extenders are resolved from this scope rather than the container, so they
            // receive the IGameSession registered here.
            var scope = _app.Container.BeginLifetimeScope("Authenticated", b =>
            {
                b.RegisterInstance(new GameSession(userId, sessionId)).As<IGameSession>();
                b.RegisterType<GetGameFeaturesExtender>();
                b.RegisterType<SaveGameFeaturesExtender>();
            });
            // The chain is awaited to its end, so a caller sees the flags already loaded (or the
            // load already failed) when this returns.
            await new TaskResultNodeChain(scope.Resolve<GetGameFeaturesExtender>(), scope.Resolve<SaveGameFeaturesExtender>())
                .Execute();
            return scope;
        }

        private void ServerAnswers(int[] segmentIds, params string[] featureIds)
        {
            // The answer lists the enabled segment ids as integers and the enabled keys as
            // strings; it replaces any earlier stored answer.
            _server.Store(FeaturesPath, new JObject { ["segmentIds"] = new JArray(segmentIds), ["featureIds"] = new JArray(featureIds) }.ToString());
        }

        [Fact]
        public async Task Login_loads_the_players_flags_from_the_server()
        {
            ServerAnswers(new[] { 78, 963 }, GameFeatureString.QuickBuyOffer.Id);

            using (var scope = await LogIn("7", "s-1"))
            {
                var storage = scope.Resolve<FeaturesStorage>();
                Assert.True(storage.IsFeaturesUpdated);
                // The answer's 78 and 963 read back as PiggyBank and RewardedVideos, and
                // QuickBuyOffer as the one key on.
                Assert.Equal(new SegmentationProfile(new[] { GameFeature.PiggyBank, GameFeature.RewardedVideos }, new[] { GameFeatureString.QuickBuyOffer.Id }),
                    storage.CurrentProfile);

                // One call, for the session's player, asking about every known segment and key.
                var request = JObject.Parse(_server.RequestsTo(FeaturesPath).Single().Body);
                Assert.Equal("7", (string)request["userId"]);
                Assert.Equal("s-1", (string)request["sessionId"]);
                // The login asks about every GameFeature value, sent as its integer, and every id
                // in GameFeatureString.Features.
                Assert.Equal(Enum.GetValues(typeof(GameFeature)).Cast<GameFeature>().Select(f => (int)f), request["segmentIds"].Values<int>());
                Assert.Equal(GameFeatureString.Features.Select(f => f.Id), request["featureIds"].Values<string>());
            }
        }

        [Fact]
        public async Task The_feature_provider_answers_whether_a_segment_or_key_is_on()
        {
            ServerAnswers(new[] { 78 }, GameFeatureString.QuickBuyOffer.Id);

            using (var scope = await LogIn())
            {
                var features = scope.Resolve<IFeatureProvider>();
                // The provider and the storage resolve to the same instance, so a refresh seen by
                // one is seen by the other.
                Assert.Same(scope.Resolve<FeaturesStorage>(), features);
                Assert.True(features.IsSegmentIdEnabled(GameFeature.PiggyBank));
                Assert.False(features.IsSegmentIdEnabled(GameFeature.Jackpot));
                Assert.True(features.IsFeatureIdEnabled(GameFeatureString.QuickBuyOffer));
                Assert.False(features.IsFeatureIdEnabled(GameFeatureString.Trophies));
            }
        }

        [Fact]
        public async Task Newly_enabled_flags_are_announced_on_the_bus()
        {
            ServerAnswers(new[] { 78 }, GameFeatureString.QuickBuyOffer.Id);
            var announced = new List<SegmentationProfile>();
            // Subscribed before logging in so the login's own announcement is captured; the scope
            // is disposed before the subscription.
            using (_app.Resolve<IEventBusSubscriber>().Subscribe<SegmentationProfile>("General", "FeaturesReady", announced.Add))
            using (var scope = await LogIn())
            {
                var updates = 0;
                // Counted only after login, so the single update is the refresh's.
                scope.Resolve<IFeatureProvider>().FeatureUpdated += () => updates++;
                ServerAnswers(new[] { 963 }, GameFeatureString.Trophies.Id);

                // Only the requested flags are asked: RewardedVideos goes out as 963 with the
                // Trophies key, and both come back on, so the announcement holds just those two.
                await scope.Resolve<IUpdateSpecificFeaturesCommand>().Execute(new[] { GameFeature.RewardedVideos }, new[] { GameFeatureString.Trophies.Id });

                // At login everything is new; after the refresh only what was added is announced.
                Assert.Equal(new[]
                {
                    new SegmentationProfile(new[] { GameFeature.PiggyBank }, new[] { GameFeatureString.QuickBuyOffer.Id }),
                    new SegmentationProfile(new[] { GameFeature.RewardedVideos }, new[] { GameFeatureString.Trophies.Id })
                }, announced);
                Assert.Equal(1, updates);
            }
        }

        [Fact]
        public async Task Specific_flags_are_refreshed_on_demand_and_the_others_kept()
        {
            ServerAnswers(new[] { 78 }, GameFeatureString.QuickBuyOffer.Id);
            using (var scope = await LogIn())
            {
                // The refresh answer turns 963 on and no keys, so Trophies, though asked, stays
                // off.
                ServerAnswers(new[] { 963 });

                await scope.Resolve<IUpdateSpecificFeaturesCommand>().Execute(new[] { GameFeature.RewardedVideos }, new[] { GameFeatureString.Trophies.Id });

                var request = JObject.Parse(_server.RequestsTo(FeaturesPath).Last().Body);
                // The refresh request carries only the asked flags, not the full list the login
                // sent.
                Assert.Equal(new[] { 963 }, request["segmentIds"].Values<int>());
                Assert.Equal(new[] { GameFeatureString.Trophies.Id }, request["featureIds"].Values<string>());
                var features = scope.Resolve<IFeatureProvider>();
                Assert.True(features.IsSegmentIdEnabled(GameFeature.RewardedVideos));
                // Flags not asked about in the refresh keep the values from login.
                Assert.True(features.IsSegmentIdEnabled(GameFeature.PiggyBank));
                Assert.True(features.IsFeatureIdEnabled(GameFeatureString.QuickBuyOffer));
                Assert.False(features.IsFeatureIdEnabled(GameFeatureString.Trophies));
            }
        }

        [Fact]
        public async Task A_failed_load_leaves_every_flag_off_and_announces_nothing()
        {
            // Nothing stored: the server answers 404, which is not retried.
            var announced = new List<SegmentationProfile>();
            using (_app.Resolve<IEventBusSubscriber>().Subscribe<SegmentationProfile>("General", "FeaturesReady", announced.Add))
            using (var scope = await LogIn())
            {
                var features = scope.Resolve<IFeatureProvider>();
                // A failed load still marks the features as updated, with every flag off.
                Assert.True(features.IsFeaturesUpdated);
                Assert.False(features.IsSegmentIdEnabled(GameFeature.PiggyBank));
                Assert.Empty(announced);
            }
        }

        [Fact]
        public async Task A_refresh_that_changes_nothing_announces_nothing()
        {
            ServerAnswers(new[] { 78 });
            var announced = new List<SegmentationProfile>();
            // Here the subscription starts after login, so only the refresh could announce;
            // PiggyBank is answered on again and was already on, so nothing is new.
            using (var scope = await LogIn())
            using (_app.Resolve<IEventBusSubscriber>().Subscribe<SegmentationProfile>("General", "FeaturesReady", announced.Add))
            {
                await scope.Resolve<IUpdateSpecificFeaturesCommand>().Execute(new[] { GameFeature.PiggyBank }, new string[0]);

                Assert.Empty(announced);
                Assert.True(scope.Resolve<IFeatureProvider>().IsSegmentIdEnabled(GameFeature.PiggyBank));
            }
        }

        public void Dispose()
        {
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
        }
    }
}
