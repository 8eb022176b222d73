/*
 * Exercises rewarded videos for a signed-in player against GameServerStandIn and NorneniaStandIn.
 * The constructor resets NorneniaStandIn, points the settings at a temp content root and the
 * server, starts the app, sets the mediation app id in the dynamic config and stores the
 * placements response. LogIn builds the "Authenticated" scope itself: it stores a features
 * response with the rewarded videos segment, runs the get and save features extenders, then starts
 * the feature-dependent modules and reads bonuses on the host thread. Tests use the feature
 * through bus commands and watch it through bus subscriptions and notifier events, and Dispose
 * releases these before the session and the app.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.Arena.Login;
using BRITEVEX.CoinsFlyAnimation.Api.Settings;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.Contracts.Session;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.OctopusAds.Service;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.RewardedVideos.API;
using BRITEVEX.RewardedVideos.API.EventBus.CommandProxy;
using BRITEVEX.RewardedVideos.API.Model;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Segmentation.Extenders;
using BRITEVEX.Shared.Common.Model;
using BRITEVEX.UserBonuses.API;
using Com.Telrania.Sdk.Mediation;
using DynamicConfig;
using EventBus;
using EventBus.Events.Data;
using EventBus.Extensions;
using Monosyne.Events;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Newtonsoft.Json.Linq;
using Server;
using SF.Common.Utils.TaskResultNode;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 098's rewarded videos in the started program, for a signed-in player with the feature: the ad of a placement
    /// read from the rewarded videos service, a video shown through 134's mediation service and the mediation SDK's
    /// binding (its state reaching the game through 120's AdsListener), the reward popup and its collect, and the
    /// personalized-ads consent saved on the server.
    /// </summary>
    [Collection("App")]
    public sealed class RewardedVideosTests : IDisposable
    {
        /// <summary>
        /// The topic of every rewarded videos command and event used here.
        /// </summary>
        private const string Topic = "BRITEVEX.RewardedVideos";

        /// <summary>
        /// One active gcp placement with asset gcp-1 and a 500-coin reward; userInfo holds the
        /// consent flags that the personalized-ads test expects to be sent back unchanged.
        /// </summary>
        private const string Placements =
            "{\"placements\":[{\"type\":\"gcp\",\"status\":\"active\",\"activeInSec\":0,\"assetId\":\"gcp-1\"," +
            "\"rewards\":[{\"skuId\":0,\"data\":{\"amount\":500}}]}]," +
            "\"userInfo\":{\"jobId\":42,\"personalizedAds\":false,\"personalizedAdsPopupShown\":true,\"personalizedAdsPolicyAccepted\":false}}";

        private readonly string _content = Path.Combine(Path.GetTempPath(), "rewarded-videos-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly List<IDisposable> _subscriptions = new List<IDisposable>();
        /// <summary>
        /// Set by LogIn so that Dispose can end the scope; null if LogIn was never reached.
        /// </summary>
        private ILifetimeScope _session;

        public RewardedVideosTests()
        {
            NorneniaStandIn.Reset();
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _content);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            var config = _app.Resolve<DynamicConfigStore>();
            // Set after the app has started but before any sign-in.
            config.Set("rewarded_videos:octopus_app_id", "octo-app");
            _server.Store("rewarded_videos/placements", Placements);
        }

        /// <summary>Signs the player in with the rewarded videos segment, as FeatureLogin does for feature keys.</summary>
        private async Task<ILifetimeScope> LogIn()
        {
            // Stored before the scope opens, so the features extender fetches the rewarded videos
            // segment and no feature ids.
            _server.Store("game_features/v2", new JObject
            {
                ["segmentIds"] = new JArray((int)GameFeature.RewardedVideos), ["featureIds"] = new JArray()
            }.ToString());
            var scope = _app.Container.BeginLifetimeScope("Authenticated", b =>
            {
                // User id 7 is what the placements request must carry as user_id.
                b.RegisterInstance(new GameSession("7", "s-1")).As<IGameSession>();
                b.RegisterType<GetGameFeaturesExtender>();
                b.RegisterType<SaveGameFeaturesExtender>();
            });
            // The features are fetched and saved before the modules start, because
            // StartFeatureDependentModules is given IFeatureProvider.
            await new TaskResultNodeChain(scope.Resolve<GetGameFeaturesExtender>(), scope.Resolve<SaveGameFeaturesExtender>()).Execute();
            await _app.Host.Run(() =>
            {
                scope.Resolve<IModulesOrchestrator>().StartFeatureDependentModules(scope.Resolve<IFeatureProvider>());
                // The bonus read's task is returned and awaited, so LogIn finishes only once the
                // bonuses are loaded.
                return StartupLogin.ReadBonuses(scope);
            });
            return _session = scope;
        }

        private Task<AdModel> GetAd(ILifetimeScope session) =>
            session.Resolve<GenericCommandProxy>().Execute<AdModel, AdModelByPlacementParam>(Topic, "RewardedVideosGetAdByPlacement",
                new AdModelByPlacementParam { Placement = AdPlacement.GCPFreeze, ForceUpdate = true });

        private Task<ShowVideoCommandResult> Show(ILifetimeScope session, AdModel ad) =>
            session.Resolve<GenericCommandProxy>().Execute<ShowVideoCommandResult, ShowVideoCommandParam>(Topic, "RewardedVideosShowVideo",
                new ShowVideoCommandParam { AdModel = ad });

        [Fact]
        public async Task The_ad_of_a_placement_can_be_shown_once_the_network_has_a_video()
        {
            var session = await LogIn();
            var updates = 0;
            _subscriptions.Add(_app.Resolve<IEventBusSubscriber>().SubscribeSimple(Topic, "RewardedVideosAdsUpdated", () => updates++));

            var ad = await GetAd(session);

            Assert.Equal((AdPlacement.GCPFreeze, AdPlacementStatus.Active, 3, "gcp-1"), (ad.Placement, ad.Status, ad.ActiveInSec, ad.AssetId));
            Assert.Equal(500, ((AdRewardCoinsDataModel)Assert.Single(ad.Rewards).Data).Amount);
            // Before the network has a video the ad cannot be shown; fetching it has initialized
            // the SDK and raised one AdsUpdated event.
            Assert.False(ad.CanBeShown);
            Assert.True(NorneniaStandIn.IsInitialized);
            Assert.Equal(1, updates);

            // Filling the gcp placement makes the ad showable and raises a second update; both
            // arrive later, hence the polling.
            NorneniaStandIn.Fill("gcp");
            FeatureLogin.WaitUntil(() => ad.CanBeShown);
            FeatureLogin.WaitUntil(() => updates == 2);
            // The latest placements request has to identify the player from the session.
            var placementsRequest = _server.RequestsTo("rewarded_videos/placements").Last();
            Assert.Contains("user_id=7", placementsRequest.Query);
        }

        [Fact]
        public async Task A_video_is_shown_with_the_servers_token_and_its_state_reaches_the_game()
        {
            var session = await LogIn();
            NorneniaStandIn.Fill("gcp", "network-a");
            // The view token the server hands out for this show.
            _server.Store("rewarded_videos/viewVideo", "{\"viewToken\":\"tok-1\"}");
            var states = new List<string>();
            var notifier = session.Resolve<IOctopusAdsStateNotifier>();
            notifier.RewardedVideoAdOpened += () => states.Add("opened");
            notifier.RewardedVideoAdClosed += () => states.Add("closed");
            notifier.RewardedVideoAvailabilityChanged += available => states.Add("available " + available);
            var results = new List<bool>();
            _subscriptions.Add(_app.Resolve<IEventBusSubscriber>().Subscribe<bool>(Topic, "RewardedVideosShowVideoResult", results.Add));
            var ad = await GetAd(session);

            // Not awaited yet; the test awaits it only after FinishVideo, checking first what
            // happens while the video is open.
            var showing = Show(session, ad);
            // The game hears that the video opened and that the placement has no video now.
            FeatureLogin.WaitUntil(() => states.Count == 2);
            Assert.Equal(new[] { "opened", "available False" }, states);
            Assert.Equal("gcp", NorneniaStandIn.ShowingPlacement);
            // The callback data given to the SDK carries the server's view token and the host.
            Assert.Equal(JObject.Parse("{\"token\":\"tok-1\",\"host\":\"127.0.0.1\"}"), JObject.Parse(NorneniaStandIn.ServerCallbackData));
            Assert.Contains("placementType=gcp", Assert.Single(_server.RequestsTo("rewarded_videos/viewVideo")).Body);
            NorneniaStandIn.FinishVideo(completed: true);

            Assert.True((await showing).IsSuccess);
            Assert.Equal(new[] { true }, results);
            FeatureLogin.WaitUntil(() => states.Count == 3);
            // The completed video reports the end once, though the network tells both completed and closed.
            Assert.Equal(new[] { "opened", "available False", "closed" }, states);
            // After the video the placement has no video left, so the same ad cannot be shown
            // again.
            Assert.False(ad.CanBeShown);
        }

        [Fact]
        public async Task No_video_or_no_view_token_shows_nothing()
        {
            var session = await LogIn();
            var ad = await GetAd(session);

            // The network has no video: the server is not asked for a token.
            Assert.False((await Show(session, ad)).IsSuccess);
            Assert.Empty(_server.RequestsTo("rewarded_videos/viewVideo"));

            // The server gives no token.
            NorneniaStandIn.Fill("gcp");
            // Fetched again after filling, so CanBeShown reflects the new video.
            ad = await GetAd(session);
            Assert.True(ad.CanBeShown);
            _server.Store("rewarded_videos/viewVideo", "{}");
            Assert.False((await Show(session, ad)).IsSuccess);
            // Without a token the SDK is never asked to show a placement.
            Assert.Null(NorneniaStandIn.ShowingPlacement);
        }

        [Fact]
        public async Task The_reward_popup_shows_the_coins_and_collect_takes_them_from_the_server()
        {
            // A pending RewardedVideo bonus of 12500 is stored before sign-in, so LogIn's bonus
            // read finds it and shows the reward popup; collecting it returns the new balance of
            // 112500.
            _server.Store("user_bonuses", "{\"bonuses\":[{\"bonusId\":\"b-1\",\"bonusType\":\"RewardedVideo\",\"bonusInfo\":{\"amount\":12500}}]}");
            _server.Store("user_bonuses/b-1/collect", "{\"balance\":112500}");
            var coins = new List<CoinsFlyAnimationSettings>();
            // The collect is expected to start exactly one coins animation on this topic.
            _subscriptions.Add(_app.Resolve<IEventBusSubscriber>().Subscribe<CoinsFlyAnimationSettings>("BRITEVEX.Arena:Coins", "StartCoinsAnimation", coins.Add));

            var session = await LogIn();
            var root = session.Resolve<IModulesOrchestrator>().RootViewContext.View;

            // The reward popup is the root view's only child; its prize text shows the amount with
            // a leading asterisk and separators.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => root.Children.Count == 1));
            var popup = _app.Host.Run(() => root.Children[0]);
            Assert.Equal("*12,500", _app.Host.Run(() => popup.FindById<BitmapTextNode>("prizeTxt").Text));
            _app.Host.Run(() => popup.FindById<ButtonNode>("btnCollect").Touch(new UpEvent()));

            FeatureLogin.WaitUntil(() => coins.Count == 1);
            // This poll gets a longer limit of 8000, passed to WaitUntil, than the polls around
            // it.
            FeatureLogin.WaitUntil(() => _server.RequestsTo("user_bonuses/b-1/collect").Count == 1, 8000);
            // After the collect, the balance comes from the server's reply, no bonus is left
            // available and the popup is removed.
            FeatureLogin.WaitUntil(() => session.Resolve<IBalance>().RealBalance == 112500);
            Assert.Empty(session.Resolve<IUserBonusService>().AvailableBonuses);
            Assert.Equal(0, _app.Host.Run(() => root.Children.Count));
        }

        [Fact]
        public async Task Turning_personalized_ads_off_is_saved_on_the_server_and_restricts_the_sdk()
        {
            var session = await LogIn();
            // The ad is fetched first, so the consent flags in userInfo have been read before they
            // are changed.
            await GetAd(session);
            _server.Store("rewarded_videos/personalizedAds", "{}");

            var result = await _app.Resolve<IEventBusService>().PublishRequest<Reply>(
                Topic, "SetPersonalizedAdsEnabled", new PersonalizedAds { Enabled = false }).Task;

            Assert.True(result.Successful);
            // The flags as they were: the popup was shown, the policy not accepted.
            var request = Assert.Single(_server.RequestsTo("rewarded_videos/personalizedAds"));
            // Only the personalizedAds flag changes; the other two flags go back as the placements
            // response gave them.
            Assert.Equal(JObject.Parse("{\"personalizedAds\":false,\"personalizedAdsPopupShown\":true,\"personalizedAdsPolicyAccepted\":false}"),
                JObject.Parse(request.Body));
            // Consent turned off reaches the SDK as RESTRICTED.
            Assert.Equal("RESTRICTED", NorneniaStandIn.PrivacyConsent);
        }

        /// <summary>The request as the game's settings send it (SetPersonalizedAdsEnabledParams on the bus).</summary>
        private sealed class PersonalizedAds : IFastSerializable
        {
            public bool Enabled;

            /// <summary>
            /// Serialized under the key IsPersonalAdsEnabled.
            /// </summary>
            public IDictionary<string, object> Serialize() => new Dictionary<string, object> { { "IsPersonalAdsEnabled", Enabled } };
        }

        private sealed class Reply : IFastDeserializable
        {
            public bool Successful;

            /// <summary>
            /// The dictionary indexer and the unboxing cast throw if Successful is missing or is
            /// not a bool.
            /// </summary>
            public void Deserialize(IDictionary<string, object> data) => Successful = (bool)data["Successful"];
        }

        public void Dispose()
        {
            // Subscriptions are released before the session and the app whose events they observe.
            _subscriptions.ForEach(s => s.Dispose());
            _session?.Dispose();
            _app.Dispose();
            _server.Dispose();
            NorneniaStandIn.Reset();
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            Directory.Delete(_content, true);
        }
    }
}
