/*
 * Checks the feature unlock table of a signed-in session. _server answers the "level_up/features"
 * route, the InitUnlockFeaturesData command loads that answer, and IUnlockFeatureChecker is then
 * asked which features are unlocked and which one to show at a level. One test also builds a slot
 * scene, binds its controller to the "SlotController" tag, creates the subscription controller,
 * and publishes a level-up to see the popup and the logged check-it-out event. The content root is
 * a per-test temp folder that holds the popup's scene file.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.Contracts.Segments;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.EventBusExtensions.ProxyParams;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Segmentation.API;
using BRITEVEX.UnlockFeature.View;
using EventBus;
using Monosyne.Scene.V3;
using Server;
using SF.Common.Controllers.Infra;
using SF.Common.View;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 131's feature unlock levels in the signed-in program: the table loaded from the level-up service (the server
    /// stand-in) on "BRITEVEX.UnlockFeature"/"InitUnlockFeaturesData", and what the unlock checker then answers.
    /// </summary>
    [Collection("App")]
    public sealed class UnlockFeatureTests : IDisposable
    {
        private const string Topic = "BRITEVEX.UnlockFeature";

        private readonly string _root = Path.Combine(Path.GetTempPath(), "unlock-feature-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;

        public UnlockFeatureTests()
        {
            // The popup's art has a state for the competitions feature (its id).
            Directory.CreateDirectory(Path.Combine(_root, "Popups/UnlockedFeatures"));
            // The scene file names a state whose id is the Competitions feature's number. The
            // popup test below expects that state to become active.
            File.WriteAllText(Path.Combine(_root, "Popups/UnlockedFeatures/sceneUnlock@.object"), "unlockedPopups/unlockedFeature#" + (int)GameFeature.Competitions);
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            _session = FeatureLogin.LogIn(_app, _server, BRITEVEX.Contracts.Session.LoginMode.Standalone,
                new[] { GameFeature.UnlockFeaturesModal, GameFeature.Competitions }).GetAwaiter().GetResult();
        }

        public void Dispose()
        {
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            // An IOException from deleting the folder is swallowed so that teardown does not fail
            // the test.
            try { Directory.Delete(_root, true); } catch (IOException) { }
        }

        [Fact]
        public async Task LoadsTheUnlockTableAndAnswersByThePlayersLevel()
        {
            // The player (the level stand-in) is at level 1.
            _server.Store("level_up/features", "[{\"featureId\":" + (int)GameFeature.Competitions + ",\"featureName\":\"competitions\",\"unlockLevelId\":5}," +
                                      "{\"featureId\":" + (int)GameFeature.PiggyBank + ",\"featureName\":\"piggy\",\"unlockLevelId\":1}," +
                                      "{\"featureId\":999999,\"featureName\":\"unknown to the client\",\"unlockLevelId\":2}]");

            // The table has Competitions at level 5, PiggyBank at level 1, and an id the client
            // does not know at level 2. With the player at level 1, Competitions is locked and
            // PiggyBank is unlocked.
            await _session.Resolve<GenericCommandProxy>().Execute(Topic, "InitUnlockFeaturesData", null);

            var request = Assert.Single(_server.RequestsTo("level_up/features"));
            // The user id 7 may travel in the body or the query string, so both are searched
            // together.
            Assert.Contains("user_id=7", request.Body + request.Query);
            var checker = _session.Resolve<IUnlockFeatureChecker>();
            Assert.False(checker.IsFeatureUnlock(GameFeature.Competitions));
            Assert.True(checker.IsFeatureUnlock(GameFeature.PiggyBank));
            Assert.Equal(5, checker.GetUnlockLevel(GameFeature.Competitions));
            // Level 5 gives Competitions, the only feature in this table that unlocks at that
            // level.
            Assert.Equal(GameFeature.Competitions, checker.GetUnlockFeatureToShow(5));
            // The feature already reached at the load counts as shown.
            Assert.Equal(GameFeature.Unknown, checker.GetUnlockFeatureToShow(1));
        }

        [Fact]
        public async Task ALevelUpInAMachineShowsTheFeatureItUnlocksAndCheckItOutIsLogged()
        {
            _server.Store("level_up/features", "[{\"featureId\":" + (int)GameFeature.Competitions + ",\"featureName\":\"competitions\",\"unlockLevelId\":5}]");
            var proxy = _session.Resolve<GenericCommandProxy>();
            await proxy.Execute(Topic, "InitUnlockFeaturesData", null);
            // The machine's slot controller, bound to its tag as 064's SlotCompositeController does, which then asks for the subscription.
            var (slot, canvas) = _app.Host.Run(() =>
            {
                var screen = new ContainerNode(_app.Game) { Id = "slot" };
                screen.Initialize();
                var controller = new SlotController();
                controller.SetViewContext(new ViewContext(screen, "slot"));
                controller.Start();
                _session.Resolve<ModulesOrchestrator>().BindControllerToTag(controller, "SlotController");
                return (controller, screen);
            });
            // The subscription controller is created for the slot's view context with the slot
            // screen as its canvas, which is where the popup is then looked for.
            await proxy.Execute(Topic, "CreateUnlockFeatureSubscriptionController", new ControllerCreationParams(slot.ViewContext, canvas));

            // Reaching level 5, the unlock level of Competitions, brings up the popup.
            _app.Host.Run(() => _session.Resolve<IEventBusService>().Publish("BRITEVEX.Machines:LevelUp", "LevelUpFinished", 5));

            UnlockFeaturesPopup popup = null;
            FeatureLogin.WaitUntil(() => (popup = _app.Host.Run(() => canvas.FindByType<UnlockFeaturesPopup>().FirstOrDefault())) != null);
            // The popup's active state id is the feature's number as text, matching the state
            // written to the scene file.
            Assert.Equal(((int)GameFeature.Competitions).ToString(), _app.Host.Run(() => popup._unlockedFeature.StateMachine.ActiveState.Id));
            _app.Host.Run(() => popup._btn_checkIt.Tap());

            FeatureLogin.WaitUntil(() => _app.Resolve<EventStreaming.EventStreamingService>().SentEvents.Any(e => e.Name == "UnlockFeatureCheckItOutActionEvent"));
            // After the check-it-out tap, the feature counts as shown, so level 5 has nothing left
            // to show.
            Assert.Equal(GameFeature.Unknown, _session.Resolve<IUnlockFeatureChecker>().GetUnlockFeatureToShow(5));
        }

        /// <summary>
        /// An empty concrete ControllerBase used as the slot controller bound to the tag.
        /// </summary>
        private sealed class SlotController : ControllerBase
        {
        }

        [Fact]
        public void WhenTheTableCannotBeLoadedEveryFeatureIsUnlocked()
        {
            // Nothing stored: the service answers 404 and the command gives no reply.
            _ = _session.Resolve<GenericCommandProxy>().Execute(Topic, "InitUnlockFeaturesData", null);

            FeatureLogin.WaitUntil(() => _server.RequestsTo("level_up/features").Count == 1);
            _app.Host.Idle(100);
            var checker = _session.Resolve<IUnlockFeatureChecker>();
            // With no table loaded, Competitions counts as unlocked and no feature is to be shown
            // at level 5.
            Assert.True(checker.IsFeatureUnlock(GameFeature.Competitions));
            Assert.Equal(GameFeature.Unknown, checker.GetUnlockFeatureToShow(5));
        }
    }
}
