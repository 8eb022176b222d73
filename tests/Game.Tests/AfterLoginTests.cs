/*
 * Each test writes canned server answers into GameServerStandIn, signs in as a guest by tapping
 * the login screen's later button, and then waits for one effect of that sign-in: a segmentation
 * announcement on the main looper thread, the adventures map, the onboarding's switch into a
 * machine, the news feed popup, or the elevator's play-now popup. The constructor points the
 * program at a fresh temp content folder and at the server's base URL through environment
 * variables, and Dispose clears both. The app itself starts only inside SignInAsAGuest, after the
 * test has stored its answers. The "App" collection keeps these tests from running in parallel
 * with the other fixtures that set the same process-wide variables.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Web;
using BRITEVEX.Adventures.View.Map;
using BRITEVEX.ElevatorMiniGameAsSku.Flow.CollectAndPlay.PlayNow.View;
using BRITEVEX.Games.API.Events;
using BRITEVEX.Games.API.Model;
using BRITEVEX.Mobile.Login.Platforms.View;
using BRITEVEX.NewsFeed.View;
using BRITEVEX.Segmentation.API;
using EventBus;
using EventBus.Extensions;
using Monosyne.Scene.V3;
using Newtonsoft.Json.Linq;
using Server;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// What the program starts once a guest has signed in on the login screen: the lobby's arena components (the
    /// adventures map opened from the bus), the post-login routers (the onboarding's machine), the login's in-app
    /// messages (the news feed on login), and the player's bonuses read (the elevator's hero bonus offered).
    /// </summary>
    [Collection("App")]
    public sealed class AfterLoginTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own folder name from a
        /// fresh Guid.
        /// </summary>
        private readonly string _root = Path.Combine(Path.GetTempPath(), "after-login-tests-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Field initializers run before the constructor body, so BaseUrl is ready when the
        /// constructor sets the environment variable.
        /// </summary>
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        /// <summary>
        /// Null until SignInAsAGuest runs, which is why Dispose uses the null-conditional call.
        /// </summary>
        private TestApp _app;

        public AfterLoginTests()
        {
            // Set before TestApp.Start in SignInAsAGuest, so the program reads these values when
            // it starts.
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
        }

        public void Dispose()
        {
            // The app is disposed first, while the server it talks to is still running.
            _app?.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            // An IOException is swallowed, so a file still held open in the folder does not fail a
            // test whose asserts already passed.
            try { Directory.Delete(_root, true); } catch (IOException) { }
        }

        /// <summary>
        /// Resolves from _app, so it can only be used after SignInAsAGuest has started the app.
        /// </summary>
        private ContainerNode Root => _app.Resolve<SF.Common.View.IObservableMachineViewContext>().ViewContext.View;

        /// <summary>The program started, a player with these segments and features taps the guest choice (what is given
        /// done before the tap).</summary>
        private void SignInAsAGuest(GameFeature[] segments, GameFeatureString[] features, Action beforeTap = null)
        {
            // Stored before TestApp.Start so that the first features request already gets them.
            // Segments go out as their int values and features as their Id strings; an empty
            // features array gives "featureIds": [].
            _server.Store("game_features/v2", new JObject
            {
                ["segmentIds"] = new JArray(segments.Select(s => (int)s).ToArray()),
                ["featureIds"] = new JArray(features.Select(f => f.Id).ToArray())
            }.ToString());
            _app = TestApp.Start();
            LoginScreenWithOneConnect screen = null;
            // Polls until the login screen exists, reading the scene tree through Host.Run; the
            // assignment inside the lambda keeps the screen that was found for the tap.
            FeatureLogin.WaitUntil(() => (screen = _app.Host.Run(() => FeatureLogin.Find<LoginScreenWithOneConnect>(_app.Game.RootCanvas))) != null);
            // Runs once the app and the login screen exist but before the tap, so listeners can be
            // in place before sign-in starts publishing.
            beforeTap?.Invoke();
            _app.Host.Run(() => screen._laterBtn.Tap());
            // Returns only once a session exists, so the tests' waits begin after sign-in.
            FeatureLogin.WaitForSession(_app);
        }

        [Fact]
        public void TheFlagsLoadedAtSignInReachTheirListenersOnTheGamesThread()
        {
            var announcedOn = new BlockingCollection<System.Threading.Thread>();
            IDisposable subscription = null;
            // Subscribed in beforeTap because "FeaturesReady" is published during sign-in and
            // would be missed by a subscription made afterwards.
            SignInAsAGuest(new[] { GameFeature.PiggyBank }, new GameFeatureString[0], () => subscription = _app.Resolve<IEventBusSubscriber>()
                .Subscribe<SegmentationProfile>("General", "FeaturesReady", _ => announcedOn.Add(System.Threading.Thread.CurrentThread)));

            using (subscription)
            {
                // TryTake gives up after 15000 ms and returns false, which fails the test instead
                // of blocking it.
                Assert.True(announcedOn.TryTake(out var thread, 15000));
                // Same compares references: the handler must have run on the Android main looper's
                // thread, not on whichever thread loaded the flags.
                Assert.Same(Android.OS.Looper.MainLooper.Thread, thread);
            }
        }

        [Fact]
        public void TheLobbysAdventuresComponentOpensTheMapAskedOnTheBus()
        {
            // One mission, id 5, with missionUid "m-1" and chapterId 2; the test later checks that
            // its detail at adventures/missions/5 was requested.
            _server.Store("adventures/missions", "[{\"id\":5,\"typeId\":1,\"name\":\"Island\",\"timeToFinish\":3600,\"started\":true," +
                "\"prevChapterMissionId\":-1,\"priority\":1,\"data\":{\"description\":\"Win\"},\"missionUid\":\"m-1\",\"chapterId\":2}]");
            _server.Store("adventures/missions/5", "{\"id\":5,\"name\":\"Island\",\"timeToFinish\":3600,\"timeTotal\":7200,\"missionUid\":\"m-1\"," +
                "\"chapterId\":2,\"priority\":3,\"status\":\"Active\",\"powerUp\":{\"durationSec\":600,\"multiplier\":2},\"currentStep\":{\"id\":11,\"status\":\"Current\",\"achievements\":[{\"ruleId\":7,\"targetValue\":10}]},\"steps\":[" +
                "{\"id\":11,\"position\":1,\"type\":\"GatsbyPackage\",\"data\":{\"rewards\":[{\"skuId\":\"Coins\",\"data\":{\"coinsAmount\":2000,\"coinsLabel\":\"2K\"}}]}}]}");
            _server.Store("adventures", "[]");
            _server.Store("cdn/a.png", "PNG");
            // The assets entry's id carries the same "m-1" and 2 as the mission. Every image name
            // points at cdn/a.png on this server, and header_text holds the string "Island".
            _server.Store("assets", "[{\"id\":\"ADVENTURES_m-1_2\",\"data\":[" + string.Join(",", new[] { "header_background", "timer_background",
                "header_logo", "background", "difficultySelect_easy", "difficultySelect_medium", "difficultySelect_hard" }.Select(name =>
                "{\"name\":\"" + name + "\",\"type\":2,\"data\":\"" + _server.BaseUrl + "cdn/a.png\"}")) + ",{\"name\":\"header_text\",\"type\":1,\"data\":\"Island\"}]}]");
            // Without the Adventures and Adventures2019 segments the map is not expected to open.
            SignInAsAGuest(new[] { GameFeature.Adventures, GameFeature.Adventures2019 }, new GameFeatureString[0]);
            // The lobby's components are only expected to react to the bus once the application
            // state has reached Lobby, so the publish waits for it.
            FeatureLogin.WaitUntil(() => _app.Resolve<SF.Common.View.Communication.ObservableViewContext>().ViewContextApplicationState ==
                SF.Common.GameState.ApplicationState.Lobby);

            // What a deep link to the map publishes.
            _app.Host.Run(() => _app.Resolve<IEventBusService>().PublishSimple("BRITEVEX.Adventures", "OpenAdventureMap"));

            // The map view appearing is the result; the next line checks it asked for the
            // mission's details on the way.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<AdventuresMapView>(Root)) != null);
            Assert.NotEmpty(_server.RequestsTo("adventures/missions/5"));
        }

        [Fact]
        public void TheOnboardingsRouterSendsTheNewGuestIntoTheMachineOfItsStep()
        {
            // The lobby lists machine 15, the same machine_id that the tutorial step below names.
            _server.Store("lobby", "[{\"id\":15,\"name\":\"Sevens\",\"resourceId\":15,\"resourceVersion\":\"0\",\"isV3\":true}]");
            _server.Store("tutorials", "{\"available\":[\"OnBoardingDirectToMachine\"]}");
            _server.Store("tutorial/step", "{\"position\":1,\"stepData\":{\"dataType\":\"machine\",\"data\":{\"machine_id\":15}},\"rewards\":[]}");
            _server.Store("public/v2/proceed", "{\"tutorial\":null,\"stepRewardResults\":[]}");
            // An empty message list, so no news popup gets in the way of the onboarding.
            _server.Store("user_messages/trigger", "{\"messages\":[]}");
            var switched = new BlockingCollection<SwitchGameEvent>();

            // This subscription is made through Host.Run on the game's thread, before the tap, so
            // the "SwitchGame" sent right after sign-in is caught.
            SignInAsAGuest(new[] { GameFeature.Tutorial, GameFeature.FtrTutorial }, new GameFeatureString[0], () =>
                _app.Host.Run(() => _app.Resolve<IEventBusService>().Subscribe<SwitchGameEvent>("BRITEVEX.Shared:Games", "SwitchGame", switched.Add)));

            // 30 seconds, since the switch comes only after the tutorial list, the step and the
            // lobby have all been fetched.
            Assert.True(switched.TryTake(out var e, TimeSpan.FromSeconds(30)));
            // Comparing tuples checks the game id and the launch source in one assert.
            Assert.Equal((15, GameLaunchSource.TutorialOnboarding), (e.Game.GameId, e.Game.LaunchSource.Source));
            Assert.NotEmpty(_server.RequestsTo("tutorials"));
            // Waits for exactly one proceed request; a second one would keep the count from ever
            // equalling 1.
            FeatureLogin.WaitUntil(() => _server.RequestsTo("public/v2/proceed").Count == 1);
        }

        [Fact]
        public void TheLoginsMessagesAreAskedAndTheNewsFeedOpensOnThemOnLogin()
        {
            _server.Store("img/a.png", "a");
            _server.Store("user_messages/viewed", "");
            // One message whose expirationDate is a day after now, so it has not expired when the
            // feed reads it.
            _server.Store("user_messages/trigger", new JObject
            {
                ["messages"] = new JArray(new JObject
                {
                    ["id"] = 11, ["placement"] = 1, ["contentType"] = 0, ["priority"] = 1, ["url"] = _server.BaseUrl + "img/a.png",
                    ["expirationDate"] = DateTime.UtcNow.AddDays(1), ["data"] = new JObject { ["action"] = 3, ["title"] = "news 11" }
                })
            }.ToString());

            // The NewsFeed segment and the NewsFeedTriggerOnLogin string feature are the two
            // switches this test turns on.
            SignInAsAGuest(new[] { GameFeature.NewsFeed }, new[] { GameFeatureString.NewsFeedTriggerOnLogin });

            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<NewsFeedPopup>(Root)) != null);
            // The first trigger request's body is parsed as form fields, and its "trigger" field
            // must be "BecomeActive".
            Assert.Equal("BecomeActive", HttpUtility.ParseQueryString(_server.RequestsTo("user_messages/trigger").First().Body)["trigger"]);
        }

        [Fact]
        public void TheHeroBonusThePlayerHasIsOfferedInTheElevatorsPlayNowPopup()
        {
            // The player owns hero 10, and the bonus below names heroId 10 in its sku data, which
            // ties the bonus to that hero.
            _server.Store("user", "{\"heroes\":[{\"id\":10,\"albumId\":3,\"level\":1,\"cooldown\":0,\"actualityState\":\"ACTIVE\",\"power\":{\"configuration\":{\"gameType\":\"Hero10\"}}}]}");
            _server.Store("user_bonuses", "{\"bonuses\":[{\"bonusId\":\"e-1\",\"bonusType\":\"HeroPower\",\"skuUnits\":[{\"skuData\":{\"heroId\":10}}]}]}");

            // No segments here: both the elevator and the show mini game come from string
            // features.
            SignInAsAGuest(new GameFeature[0], new[] { GameFeatureString.ElevatorMiniGameAsSku, GameFeatureString.SlotoShowMiniGame });

            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<PlayElevatorMiniGameNowPopup>(Root)) != null);
        }
    }
}
