/*
 * Plays the level rush rally through the running program. Each test stores the server's answers
 * for the challenge, next milestone, keep spinning, grab and go and bonus paths, then signs in a
 * player with the rally feature. It then drives the views by tapping buttons and raising the
 * scenes' animation-end events, waiting on the test thread for each next view to appear. Challenge
 * builds the challenge JSON that the tests share. SignInAtAMachine moves the program to a ready
 * machine screen and waits until the rally listens for its pushes there, by reading the
 * messenger's private subscription table, so that a message pushed afterwards is not lost.
 * Assertions mostly count the requests the server received per path.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Autofac;
using BRITEVEX.Contracts.UserInfo;
using BRITEVEX.LevelRushRally.Contracts;
using BRITEVEX.LevelRushRally.View.ChallengeSucceed;
using BRITEVEX.LevelRushRally.View.Arena;
using BRITEVEX.LevelRushRally.View.MilestoneSucceed;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Promotions.Contracts.View;
using BRITEVEX.Promotions.Indications;
using BRITEVEX.Segmentation.API;
using BRITEVEX.UserBonuses.API.Model.UserBonuses;
using EventBus;
using Monosyne.Scene.V3;
using Server;
using SF.Common.GameState;
using SF.Common.UI.EventFilter;
using SF.Common.View;
using SF.Common.View.Communication;
using SF.Common.View.Sprite;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125's level rush rally in the started program, started by its feature starter in the signed-in session of a player
    /// with the rally's feature: the arena opened on its bus request (the challenge from the rally service on the server
    /// stand-in, stage_data:level_rush_service_path), a milestone succeeded pushed by the server once a machine's screen
    /// is ready (keep spinning; grab and go, whose succeeded popup collects the rally's bonus), a milestone whose time
    /// runs out shown as lost, and the top panel's indication. The tests play the scenes' animation-end events.
    /// </summary>
    [Collection("App")]
    public sealed class LevelRushRallyTests : IDisposable
    {
        /// <summary>
        /// A new Guid per test instance keeps content folders apart; Dispose removes it.
        /// </summary>
        private readonly string _root = Path.Combine(Path.GetTempPath(), "lrr-rally-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private ILifetimeScope _session;

        public LevelRushRallyTests()
        {
            // The variables must be set before TestApp.Start so the program reads them at
            // start-up.
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            // Every test gets an asset list holding the rally's configuration pack, empty here;
            // the icon test replaces it with a pack of three icons.
            _server.Store("assets", "[{\"id\":\"level_rush_rally_cfg-1\",\"data\":[]}]");
        }

        /// <summary>A rally of three milestones (each with its Ballinko reward, SKU 146), the player on the given one.</summary>
        private static string Challenge(int milestone, int timeLeftSec, string state = "ACTIVE") =>
            "{\"id\":\"ch-1\",\"configurationId\":\"cfg-1\",\"challengeMilestones\":[" +
            string.Join(",", Enumerable.Range(0, 3).Select(i => "{\"index\":" + i + ",\"bundleId\":" + i + ",\"rewards\":[{\"skuId\":146,\"data\":{\"balls\":5}}]}")) +
            "],\"currentMilestone\":{\"index\":" + milestone + ",\"startLevel\":4,\"finishLevel\":6,\"timeLeftSec\":" + timeLeftSec +
            ",\"state\":\"" + state + "\",\"xpBooster\":{\"multiplier\":2,\"durationInMinutes\":30}}}";

        /// <summary>
        /// The current view context's root node, where the rally's popups are searched for once the
        /// program is at a machine.
        /// </summary>
        private ContainerNode Screen => ((ViewContext)_app.Resolve<IObservableViewContext>().ViewContext).View;

        /// <summary>
        /// Find searches the subtree on the host thread and gives null while the view is absent,
        /// which makes it usable as a WaitUntil condition.
        /// </summary>
        private T Find<T>(ContainerNode node) where T : AbstractNode => _app.Host.Run(() => FeatureLogin.Find<T>(node));

        /// <summary>The rally's pushes.</summary>
        private static readonly string[] Pushes = { "levelRush.v2.started", "levelRush.v2.succeed" };

        /// <summary>The session messenger's handlers of the message type.</summary>
        private object[] Listeners(string messageType)
        {
            // The messenger's handlers are read by reflection from its private _subscriptionSets
            // dictionary.
            var messenger = _session.Resolve<BRITEVEX.Messaging.ISlotomaniaMessagingService>().Messenger;
            var sets = (System.Collections.IDictionary)messenger.GetType()
                .GetField("_subscriptionSets", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(messenger);
            // A missing key gives an empty array. An InvalidOperationException, which a collection
            // throws when it changes during enumeration, also gives an empty array, so a poll that
            // races a new subscription just tries again.
            try { return sets[messageType] is System.Collections.IEnumerable handlers ? handlers.Cast<object>().ToArray() : new object[0]; }
            catch (InvalidOperationException) { return new object[0]; }
        }

        /// <summary>Signs in a player with the rally; a machine's screen gets ready, and the rally's monitoring of the lobby
        /// gives way to one of the machine's screen. It hears the rally's pushes once it has subscribed (a message pushed
        /// before is not replayed to it).</summary>
        private void SignInAtAMachine()
        {
            // Login is awaited synchronously because the caller's test methods are not async.
            _session = FeatureLogin.LogIn(_app, _server, GameFeatureString.LevelRushRally).GetAwaiter().GetResult();
            // The first wait ends when both push types have handlers while the program is still in
            // the lobby.
            FeatureLogin.WaitUntil(() => Pushes.All(type => Listeners(type).Any()));
            // These handlers are the lobby's, kept so that the next wait can tell new handlers
            // from them.
            var lobbys = Pushes.SelectMany(Listeners).ToList();
            // The MachineReady state tells the rally that a machine's screen is ready.
            _app.Host.Run(() => _app.Resolve<ObservableViewContext>().ViewContextApplicationState = ApplicationState.MachineReady);
            // Except removes the lobby's handlers, so the wait ends only when each push type has a
            // handler that was not there before. A push sent after this returns reaches the
            // machine's monitoring.
            FeatureLogin.WaitUntil(() => Pushes.All(type => Listeners(type).Except(lobbys).Any()));
        }

        [Fact]
        public void TheArenaOpenedOnItsRequestShowsTheIntroThenTheMilestonesChallengeWhoseCloseStartsTheNextMilestone()
        {
            // The challenge is active on milestone 0 with 3600 seconds left, and starting the next
            // milestone answers with milestone 1.
            _server.Store("level_rush/v2/challenge", Challenge(0, 3600));
            _server.Store("level_rush/v2/start-next-milestone", Challenge(1, 3600));
            _session = FeatureLogin.LogIn(_app, _server, GameFeatureString.LevelRushRally).GetAwaiter().GetResult();
            // The arena opens in the session's root view context, whose Id goes into the request
            // and whose view is then searched.
            var root = (ViewContext)_session.Resolve<IModulesOrchestrator>().RootViewContext;

            var request = new OpenLevelRushRallyArenaRequest { ViewContextId = root.Id };
            // PublishRequest's Task completes when the rally answers the request, which the test
            // waits for after closing the challenge view.
            var answer = _app.Host.Run(() => _app.Resolve<IEventBusService>().PublishRequest<OpenLevelRushRallyArenaResponse>(
                "BRITEVEX.LevelRushRally", "OpenLevelRushRallyArena", request).Task);

            FeatureLogin.WaitUntil(() => Find<LevelRushRallyArenaIntroView>(root.View) != null);
            var intro = Find<LevelRushRallyArenaIntroView>(root.View);
            // The intro holds one milestone view for each of the three milestones Challenge lists.
            Assert.Equal(3, _app.Host.Run(() => intro.MilestoneViews.Count()));
            // The intro's scene tells that its appearing has ended (a placeholder scene plays no animation).
            _app.Host.Run(() => SceneEvents.Raise(intro._mainScene, "finishedArenaIntroAppear"));
            FeatureLogin.WaitUntil(() => Find<LevelRushRallyArenaChallengeView>(root.View) != null);
            // The challenge view shows the milestone's finishLevel, 6 in Challenge.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => Find<LevelRushRallyArenaChallengeView>(root.View)._numReachLevel.TextLineRenderer.Text) == "6");
            // Closing the challenge view is what completes the request and starts the next
            // milestone.
            _app.Host.Run(() => Find<LevelRushRallyArenaChallengeView>(root.View)._btnClose.Tap());

            FeatureLogin.WaitUntil(() => answer.IsCompleted);
            // Exactly one start-next-milestone request is expected, so the close triggers it once.
            FeatureLogin.WaitUntil(() => _server.RequestsTo("level_rush/v2/start-next-milestone").Count == 1);
        }

        [Fact]
        public void AMilestoneSucceededAtAMachineIsCelebratedAndKeepSpinningGoesOnToTheNextMilestonesChallenge()
        {
            // The PENDING_GRAB_AND_GO state is the reached milestone whose choice is still open;
            // keepSpinning answers with an empty object.
            _server.Store("level_rush/v2/challenge", Challenge(0, 3600, "PENDING_GRAB_AND_GO"));
            _server.Store("level_rush/v2/keepSpinning", "{}");
            SignInAtAMachine();

            // The push's milestoneIndex 0 is below lastMilestoneIndex 2, so the celebration and
            // then the keep spinning or grab and go choice follow. When the two are equal, as in
            // the last-milestone test, the succeeded popup appears instead.
            _server.Push("messaging", "{\"id\":\"m1\",\"type\":\"levelRush.v2.succeed\",\"payload\":{\"levelUpChallengeId\":\"ch-1\"," +
                "\"configurationId\":\"cfg-1\",\"lastMilestoneIndex\":2,\"milestoneIndex\":0,\"rewards\":[]}}");
            FeatureLogin.WaitUntil(() => Find<LevelRushMilestoneSucceedCelebrationView>(Screen) != null);
            // Before keep spinning is tapped, the stored challenge moves on to milestone 1, so the
            // challenge view that follows reads the next milestone.
            _server.Store("level_rush/v2/challenge", Challenge(1, 3600));
            _app.Host.Run(() => Find<LevelRushMilestoneSucceedCelebrationView>(Screen)._nextStateBtn.Tap());
            FeatureLogin.WaitUntil(() => Find<LevelRushMilestoneSucceedDecisionView>(Screen) != null);
            _app.Host.Run(() => Find<LevelRushMilestoneSucceedDecisionView>(Screen)._keepSpinningBtn.Tap());

            FeatureLogin.WaitUntil(() => Find<LevelRushRallyArenaChallengeView>(Screen) != null);
            // Keep spinning sends a single request to the server.
            Assert.Single(_server.RequestsTo("level_rush/v2/keepSpinning"));
        }

        [Fact]
        public void AMilestoneSuccessStillPendingAtTheStartIsCelebratedAgainWithItsChoice()
        {
            // Only the challenge is stored, in its pending state, and no push is sent.
            _server.Store("level_rush/v2/challenge", Challenge(0, 3600, "PENDING_GRAB_AND_GO"));
            SignInAtAMachine();

            // No push: the milestone's success is restored from the challenge the server gives.
            FeatureLogin.WaitUntil(() => Find<LevelRushMilestoneSucceedCelebrationView>(Screen) != null);
            _app.Host.Run(() => Find<LevelRushMilestoneSucceedCelebrationView>(Screen)._nextStateBtn.Tap());
            FeatureLogin.WaitUntil(() => Find<LevelRushMilestoneSucceedDecisionView>(Screen) != null);
        }

        [Fact]
        public void AChallengeStartedPushAtAMachineOpensTheArenasIntro()
        {
            // No challenge runs yet: the server has none to give to the top panel, the restoring and the lost milestone's watch.
            SignInAtAMachine();
            // The test waits for at least three challenge requests, each answered with nothing, so
            // that the challenge stored next reaches the rally only through the push.
            FeatureLogin.WaitUntil(() => _server.RequestsTo("level_rush/v2/challenge").Count >= 3);

            _server.Store("level_rush/v2/challenge", Challenge(0, 3600));
            // The push's payload is the same challenge JSON that is now stored, so the arena
            // opened by the push and any later read agree.
            _server.Push("messaging", "{\"id\":\"m1\",\"type\":\"levelRush.v2.started\",\"payload\":" + Challenge(0, 3600) + "}");

            FeatureLogin.WaitUntil(() => Find<LevelRushRallyArenaIntroView>(Screen) != null);
            Assert.Equal(3, _app.Host.Run(() => Find<LevelRushRallyArenaIntroView>(Screen).MilestoneViews.Count()));
        }

        [Fact]
        public void AMilestoneWhoseTimeRunsOutIsShownAsLost()
        {
            // With 2 seconds left the milestone runs out during the test, and the failed view then
            // shows its timer at "00:00".
            _server.Store("level_rush/v2/challenge", Challenge(0, 2));
            SignInAtAMachine();

            FeatureLogin.WaitUntil(() => Find<LevelRushRallyChallengeFailedView>(Screen) != null);
            Assert.Equal("00:00", _app.Host.Run(() => Find<LevelRushRallyChallengeFailedView>(Screen)._txtTimer.TextLineRenderer.Text));
        }

        [Fact]
        public void GrabAndGoOnAReachedMilestoneCollectsTheRallysBonusOnTheSucceededPopupsPlay()
        {
            _server.Store("level_rush/v2/challenge", Challenge(0, 3600, "PENDING_GRAB_AND_GO"));
            _server.Store("level_rush/v2/grabAndGo", "{}");
            // The rally's bonus is the user bonus whose info names the configuration cfg-1; its
            // collect answers with no unit results.
            _server.Store("user_bonuses", "{\"bonuses\":[{\"bonusId\":\"lrr-1\",\"bonusType\":\"LevelRushRallyChallenge\",\"bonusInfo\":{\"levelRushRallyChallengeId\":\"cfg-1\"}}]}");
            _server.Store("user_bonuses/lrr-1/collect", "{\"skuUnitResults\":[]}");
            SignInAtAMachine();
            CollectUserBonusResponse collected = null;
            // The subscription is made before the push so that the collected response is caught,
            // and it is disposed when the test ends.
            using var subscription = _session.Resolve<IEventBusService>().Subscribe<CollectUserBonusResponse>("LevelRushRallyTopic", "LevelRushRallyBonusCollectedEvent", r => collected = r);

            _server.Push("messaging", "{\"id\":\"m1\",\"type\":\"levelRush.v2.succeed\",\"payload\":{\"levelUpChallengeId\":\"ch-1\"," +
                "\"configurationId\":\"cfg-1\",\"lastMilestoneIndex\":2,\"milestoneIndex\":0,\"rewards\":[]}}");
            FeatureLogin.WaitUntil(() => Find<LevelRushMilestoneSucceedCelebrationView>(Screen) != null);
            _app.Host.Run(() => Find<LevelRushMilestoneSucceedCelebrationView>(Screen)._nextStateBtn.Tap());
            FeatureLogin.WaitUntil(() => Find<LevelRushMilestoneSucceedDecisionView>(Screen) != null);
            // The small play button leads to the are-you-sure view, and quitting the rally there
            // sends the grab and go request.
            _app.Host.Run(() => Find<LevelRushMilestoneSucceedDecisionView>(Screen)._playBalinkoSmallBtn.Tap());
            FeatureLogin.WaitUntil(() => Find<LevelRushMilestoneSucceedAreYouSureView>(Screen) != null);
            _app.Host.Run(() => Find<LevelRushMilestoneSucceedAreYouSureView>(Screen)._quitRallyBtn.Tap());

            FeatureLogin.WaitUntil(() => Find<LevelRushRallyChallengeSucceedView>(Screen) != null);
            Assert.Single(_server.RequestsTo("level_rush/v2/grabAndGo"));
            var succeeded = Find<LevelRushRallyChallengeSucceedView>(Screen);
            // Play now starts the popup's disappearing; raising the scene's finishedPopupDisappear
            // event ends it, after which the bonus is collected and announced on
            // LevelRushRallyTopic.
            _app.Host.Run(() => succeeded._playNowBtn.Tap());
            _app.Host.Run(() => SceneEvents.Raise(succeeded._popupScene, "finishedPopupDisappear"));
            FeatureLogin.WaitUntil(() => collected != null);
            // The collected bonus must be the one stored for cfg-1.
            Assert.Equal("lrr-1", collected.BonusId);
        }

        [Fact]
        public void AGrabAndGoTheServerFailsShowsTheErrorPopupAndNotTheRallysSucceededPopup()
        {
            // Nothing is stored at grabAndGo: the server answers it with an error.
            _server.Store("level_rush/v2/challenge", Challenge(0, 3600, "PENDING_GRAB_AND_GO"));
            // The same path as the grab and go test is walked up to the quit tap, but here the
            // server errors.
            SignInAtAMachine();
            FeatureLogin.WaitUntil(() => Find<LevelRushMilestoneSucceedCelebrationView>(Screen) != null);
            _app.Host.Run(() => Find<LevelRushMilestoneSucceedCelebrationView>(Screen)._nextStateBtn.Tap());
            FeatureLogin.WaitUntil(() => Find<LevelRushMilestoneSucceedDecisionView>(Screen) != null);
            _app.Host.Run(() => Find<LevelRushMilestoneSucceedDecisionView>(Screen)._playBalinkoSmallBtn.Tap());
            FeatureLogin.WaitUntil(() => Find<LevelRushMilestoneSucceedAreYouSureView>(Screen) != null);
            _app.Host.Run(() => Find<LevelRushMilestoneSucceedAreYouSureView>(Screen)._quitRallyBtn.Tap());

            // The error popup takes the place of the rally's succeeded popup, which must be
            // absent.
            FeatureLogin.WaitUntil(() => Find<BRITEVEX.Viper.Extensions.ErrorHandlingV2.View.ErrorPopup>(Screen) != null);
            Assert.Null(Find<LevelRushRallyChallengeSucceedView>(Screen));
        }

        /// <summary>The rally's last milestone succeeded at a machine shows the rally's succeeded popup at once (no celebration,
        /// no keep spinning / grab and go choice); save for later closes it with the rally's bonus left uncollected.</summary>
        [Fact]
        public void TheLastMilestoneSucceededShowsTheRallysSucceededPopupAtOnceAndSaveForLaterLeavesTheBonus()
        {
            // Milestone index 2 is the last of the three milestones (0 to 2) that Challenge
            // builds.
            _server.Store("level_rush/v2/challenge", Challenge(2, 3600));
            _server.Store("user_bonuses", "{\"bonuses\":[{\"bonusId\":\"lrr-1\",\"bonusType\":\"LevelRushRallyChallenge\",\"bonusInfo\":{\"levelRushRallyChallengeId\":\"cfg-1\"}}]}");
            SignInAtAMachine();

            // milestoneIndex equals lastMilestoneIndex, which marks the push as the rally's last
            // milestone.
            _server.Push("messaging", "{\"id\":\"m1\",\"type\":\"levelRush.v2.succeed\",\"payload\":{\"levelUpChallengeId\":\"ch-1\"," +
                "\"configurationId\":\"cfg-1\",\"lastMilestoneIndex\":2,\"milestoneIndex\":2,\"rewards\":[]}}");

            FeatureLogin.WaitUntil(() => Find<LevelRushRallyChallengeSucceedView>(Screen) != null);
            Assert.Null(Find<LevelRushMilestoneSucceedCelebrationView>(Screen));
            var succeeded = Find<LevelRushRallyChallengeSucceedView>(Screen);
            // Save for later starts the popup's disappearing without collecting anything.
            _app.Host.Run(() => succeeded._saveForLaterBtn.Tap());
            // The scene ends its disappearing once the popup has begun it.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => succeeded._popupScene.StateMachine.ActiveState?.Id) == "popupDisappear");
            // Raising the end event only after the popupDisappear state is active makes sure the
            // popup handles it.
            _app.Host.Run(() => SceneEvents.Raise(succeeded._popupScene, "finishedPopupDisappear"));
            FeatureLogin.WaitUntil(() => Find<LevelRushRallyChallengeSucceedView>(Screen) == null);
            // The push is heard once: no second succeeded popup follows.
            _app.Host.Idle(500);
            Assert.Null(Find<LevelRushRallyChallengeSucceedView>(Screen));
            // Neither the bonus collect nor grab and go was requested, so the bonus is left for
            // later.
            Assert.Empty(_server.RequestsTo("user_bonuses/lrr-1/collect"));
            Assert.Empty(_server.RequestsTo("level_rush/v2/grabAndGo"));
        }

        [Fact]
        public void TheTopPanelShowsTheRallysIndicationWhichOpensTheArena()
        {
            _server.Store("level_rush/v2/challenge", Challenge(0, 3600));
            SignInAtAMachine();
            // TopPanel records what the rally's indication asks of the lobby panel.
            var panel = new TopPanel();
            ITopPanelIndicationSelector selector = null;
            var bus = _session.Resolve<IEventBusService>();

            // Registering hands the rally's indication selector to the test through the
            // Registrator's callback.
            _app.Host.Run(() => bus.Publish<ITopPanelIndicationRegistrator>("TopPanelIndication", "RegisterIndication", new Registrator(s => selector = s)));
            // The rally's challenge, once the service gave it, makes its indication active; the top panel then shows it.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => selector.IsActive()));
            // ShowIndication passes the panel, and the indication uses it to show itself and its
            // progress.
            _app.Host.Run(() => bus.Publish("TopPanelIndication", "ShowIndication", new TopPanelIndicationUpdateEventArg(panel)));

            FeatureLogin.WaitUntil(() => panel.Shown);
            // The levels to finish are the milestone's finishLevel 6 minus the player's current
            // level.
            Assert.Equal(6 - _session.Resolve<IUserInfoProvider>().UserLevel, panel.LevelsToFinish);
            // Clicking raises the event the indication listens to, which opens the arena's intro.
            _app.Host.Run(panel.Click);
            FeatureLogin.WaitUntil(() => Find<LevelRushRallyArenaIntroView>(Screen) != null);
        }

        /// <summary>The lobby's top panel (not in the build), as the rally's indication sees it.</summary>
        private sealed class TopPanel : IPromotionsView, ILevelRushRallyPromotionView
        {
            /// <summary>
            /// Set by ShowLevelRushRallyIndication and cleared by HideLevelRushRallyIndication.
            /// </summary>
            public bool Shown;
            /// <summary>
            /// -1 until the indication reports a count.
            /// </summary>
            public int LevelsToFinish = -1;
            public ILevelPromotionView LevelPromotionView => null;
            public ILevelRushPromotionView LevelRushPromotionView => null;
            /// <summary>
            /// Only the rally view returns this panel, and the others are null.
            /// </summary>
            public ILevelRushRallyPromotionView LevelRushRallyPromotionView => this;
            public ISalePromotionView SalePromotionView => null;
            /// <summary>
            /// The event starts with an empty handler, so Click works even before the indication
            /// subscribes.
            /// </summary>
            public event Action RushRallyIndicationClicked = () => { };
            public void Click() => RushRallyIndicationClicked();
            public void HideLevelRushRallyIndication() => Shown = false;
            public void SetLevelRashRallyProgress(float progress) { }
            public void SetLevelRushRallyTimer(string timerStr) { }
            public void SetRallyProgressActivity(bool enabled) { }
            public void ShowLevelRushRallyIndication(bool isShowAnimation) => Shown = true;
            public void UpdateLevelsToFinishRally(int levelsToFinish) => LevelsToFinish = levelsToFinish;
        }

        private sealed class Registrator : ITopPanelIndicationRegistrator
        {
            /// <summary>
            /// The callback receives each selector passed to Register.
            /// </summary>
            private readonly Action<ITopPanelIndicationSelector> _register;
            public Registrator(Action<ITopPanelIndicationSelector> register) => _register = register;
            public void Register(ITopPanelIndicationSelector selector) => _register(selector);
        }

        /// <summary>With Pachinko's new probabilities, each milestone card of the arena's intro shows the coins its Ballinko
        /// reward may win, as Pachinko's preview of the reward's board tells them.</summary>
        [Fact]
        public void TheIntrosMilestoneCardsShowTheCoinsTheirBallinkoRewardMayWin()
        {
            _server.Store("level_rush/v2/challenge", Challenge(0, 3600));
            // The preview answers with two possible rewards of 25,000 and 5,000, and the card is
            // expected to show "30,000", their total.
            _server.Store("pachinko/preview", "{\"boardId\":\"b-2\",\"balls\":[],\"buckets\":[],\"pins\":[]," +
                "\"possibleRewards\":[{\"skuId\":0,\"data\":{\"amount\":25000}},{\"skuId\":0,\"data\":{\"amount\":5000}}]}");
            // Standalone login with these four feature flags turns on the preview of the
            // milestones' ball rewards.
            _session = FeatureLogin.LogIn(_app, _server, BRITEVEX.Contracts.Session.LoginMode.Standalone,
                new[] { GameFeature.PachinkoHeroGame, GameFeature.Pachinko, GameFeature.PachinkoEnabled, GameFeature.PachinkoNewProbabilitiesMultliplier },
                GameFeatureString.LevelRushRally).GetAwaiter().GetResult();
            var root = (ViewContext)_session.Resolve<IModulesOrchestrator>().RootViewContext;

            _app.Host.Run(() => _app.Resolve<IEventBusService>().PublishRequest<OpenLevelRushRallyArenaResponse>(
                "BRITEVEX.LevelRushRally", "OpenLevelRushRallyArena", new OpenLevelRushRallyArenaRequest { ViewContextId = root.Id }));

            // Loading the arena with the preview may take longer, so the wait is 30 seconds.
            FeatureLogin.WaitUntil(() => Find<LevelRushRallyArenaIntroView>(root.View) != null, 30000);
            FeatureLogin.WaitUntil(() => _app.Host.Run(() =>
                FeatureLogin.Find<LevelRushRallyArenaMilestoneViewContent>(root.View)?._rewardsPrizeTxt.TextLineRenderer.Text) == "30,000");
            // The preview request carries the reward's data from Challenge, 5 balls.
            Assert.Contains("\"balls\":5", _server.RequestsTo("pachinko/preview").First().Body);
        }

        /// <summary>The arena's loading downloads the milestone icons of the challenge's asset pack
        /// ("level_rush_rally_" and the challenge's configuration) into the rally's icon storage, and each card of the intro
        /// shows the icon of its own milestone ("milestone_icon_" and its index).</summary>
        [Fact]
        public void TheArenaDownloadsTheMilestoneIconsAndEachIntroCardShowsItsOwn()
        {
            // The icons are served by the test server under a cdn/ path of its base URL.
            var cdn = _server.BaseUrl.TrimEnd('/') + "/cdn/";
            // The pack's name is level_rush_rally_ followed by the configuration id cfg-1, and
            // each icon asset is named milestone_icon_ with its index, pointing at its own file.
            _server.Store("assets", "[{\"id\":\"level_rush_rally_cfg-1\",\"data\":[" + string.Join(",", Enumerable.Range(0, 3).Select(i =>
                "{\"name\":\"milestone_icon_" + i + "\",\"type\":2,\"data\":\"" + cdn + "icon" + i + ".png\"}")) + "]}]");
            foreach (var i in Enumerable.Range(0, 3))
                _server.Store("cdn/icon" + i + ".png", "ICON" + i);
            _server.Store("level_rush/v2/challenge", Challenge(0, 3600));
            _session = FeatureLogin.LogIn(_app, _server, GameFeatureString.LevelRushRally).GetAwaiter().GetResult();
            var root = (ViewContext)_session.Resolve<IModulesOrchestrator>().RootViewContext;

            _app.Host.Run(() => _app.Resolve<IEventBusService>().PublishRequest<OpenLevelRushRallyArenaResponse>(
                "BRITEVEX.LevelRushRally", "OpenLevelRushRallyArena", new OpenLevelRushRallyArenaRequest { ViewContextId = root.Id }));

            FeatureLogin.WaitUntil(() => Find<LevelRushRallyArenaIntroView>(root.View) != null, 30000);
            var cards = _app.Host.Run(() => Find<LevelRushRallyArenaIntroView>(root.View).MilestoneViews.Cast<AbstractNode>().ToList());
            // Icons reads each card's sprite sheet bytes as UTF-8, giving null for a card whose
            // icon has not loaded yet.
            string[] Icons() => _app.Host.Run(() => cards.Select(card => FeatureLogin.Find<SpriteFrameSheetReferenceNode>(card)?.SpriteFrameSheet?.Data)
                .Select(data => data == null ? null : Encoding.UTF8.GetString(data)).ToArray());
            // The test waits until every card has an icon, then checks that the order matches the
            // cards' milestones.
            FeatureLogin.WaitUntil(() => Icons().All(icon => icon != null));
            Assert.Equal(new[] { "ICON0", "ICON1", "ICON2" }, Icons());
        }

        public void Dispose()
        {
            // _session is null if a test failed before login finished.
            if (_session != null)
                _app.Host.Run(() => _session.Dispose());
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            // An IOException from deleting the folder is ignored so that teardown still completes.
            try { Directory.Delete(_root, true); } catch (IOException) { }
        }
    }
}
