/*
 * These tests drive the casino bonus logic through the event bus of a signed-in session. They
 * check what it publishes on its topic and which requests reach the server. The constructor sets
 * the content root and server URL in environment variables, starts the app, logs in with the
 * casino bonus feature, and stores the chips state and roulette configuration that every test
 * reads. Each test then stores its own server answers, subscribes before it publishes, sends the
 * triggering events inside _app.Host.Run, and polls with FeatureLogin.WaitUntil until a
 * subscription fires. Dispose undoes the setup in reverse order.
 */
using System;
using System.IO;
using System.Linq;
using Autofac;
using BRITEVEX.CasinoBonusBL.API.Model;
using BRITEVEX.CasinoBonusBL.Model.API;
using BRITEVEX.CommonViews.Popups;
using BRITEVEX.Contracts.Session;
using BRITEVEX.EventBusExtensions.Dto;
using BRITEVEX.EventBusExtensions.Params;
using BRITEVEX.Recovery.Api.EventBusParams;
using BRITEVEX.Segmentation.API;
using EventBus;
using EventBus.Extensions;
using Monosyne.Scene.V3;
using Server;
using SF.Common.View.Communication;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125's roulette casino bonus logic in the signed-in program (a player with the casino bonus feature): the bonus
    /// of a machine loaded when its bonus component asks (chips, state, configuration), and a bonus game opened by
    /// its guid and played, each with the casino bonus service's answers, its results published for the view; a bonus
    /// reopened when its machine is restored, when the recovery names the roulette, or when it is gifted.
    /// </summary>
    [Collection("App")]
    public sealed class CasinoBonusBLTests : IDisposable
    {
        /// <summary>
        /// Sender name the bonus logic is addressed from for its init events in these tests; Topic
        /// is where its results come back.
        /// </summary>
        private const string Component = "BRITEVEX.Machines.Slots.CasinoBonus.BonusComponent";
        private const string Topic = "BRITEVEX.CasinoBonusBL";
        /// <summary>
        /// A fresh folder per test instance, so content written by one test is never read by the
        /// next; Dispose removes it.
        /// </summary>
        private readonly string _root = Path.Combine(Path.GetTempPath(), "casinobonus-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;

        public CasinoBonusBLTests()
        {
            // Environment variables are process-wide, so they are set before TestApp.Start and
            // cleared again in Dispose, where the next test class sets its own.
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            // Blocks on the login task, since a constructor cannot await; every test starts with a
            // session already signed in.
            _session = FeatureLogin.LogIn(_app, _server, LoginMode.Standalone, new[] { GameFeature.CasinoBonusBaseLayer }).GetAwaiter().GetResult();
            // Shared by all tests: chipsAmount 12 is the chips count asserted later, and
            // averageBet 200 is the base of the chips value.
            _server.Store("state/valuesByName", "{\"chipsAmount\":12,\"averageBet\":200}");
            // Roulette rules the configuration load asks for; the first test checks it is
            // requested exactly once.
            _server.Store("client/fullConfig/roulette", "{\"rules\":{\"maxBet\":3}}");
        }

        /// <summary>
        /// Resolved from the session scope on each use, so it is the bus of the signed-in session
        /// and not the app's root scope.
        /// </summary>
        private IEventBusService Bus => _session.Resolve<IEventBusService>();

        [Fact]
        public void AMachinesBonusIsLoadedWithItsChipsStateAndConfigurationForTheView()
        {
            _server.Store("client/config", "{\"multiplier\":5}");
            CasinoBonusBLViewDtoModel view = null;
            // Subscribing before anything is published means the view result cannot be missed; the
            // using ends the subscription when the test returns.
            using var subscription = Bus.Subscribe<CasinoBonusBLViewDtoModel>(Topic, "InitCasinoBonusViewResource", v => view = v);

            // Bus events are sent on the app's host thread, where the game logic runs.
            _app.Host.Run(() =>
            {
                // The controller is initialized first, then the resource is requested with the
                // machine's game id "461", resource 461 and the "roulette" game type.
                Bus.PublishSimple(Component, "InitializeCasinoBonusBLController");
                Bus.Publish(Component, "InitCasinoBonusResource", Tuple.Create(CasinoBonusGameParams.Create("461", 461), "roulette"));
            });

            // Polls until the subscription callback has set view; a timeout fails the test.
            FeatureLogin.WaitUntil(() => view != null);
            // GameId comes from the params, and 12 comes from the stored chipsAmount.
            Assert.Equal(("461", 12), (view.identifier.GameId, view.casinoBonusData._chipsDtoModel.ChipsAmount));
            // The chips' value is the average bet times the bonus' multiplier.
            Assert.Equal((5d, 1000d), (view.casinoBonusData._casinoBonusBlInfoModel.Multiplier, view.casinoBonusData._casinoBonusBlInfoModel.ChipsValue));
            Assert.NotNull(view.casinoBonusData._casinoBonusBlConfigModel.Rules);
            // Assert.Single checks that loading one machine's bonus requests the roulette config
            // exactly once.
            Assert.Single(_server.RequestsTo("client/fullConfig/roulette"));
        }

        [Fact]
        public void AMachineRestoredWithItsChooseMiniGamePendingOpensTheBonusWithItsAdditionalChips()
        {
            _server.Store("client/config", "{\"multiplier\":5}");
            // The pending game's featureId 461 matches the machine's id, so this game is the one
            // restored.
            _server.Store("client/game/choose-minigame", "{\"games\":[{\"gameId\":\"m-1\",\"type\":\"choose-minigame\",\"info\":{\"featureId\":\"461\"}}]}");
            CasinoBonusBLViewDtoModel view = null;
            // The open-with-chips event carries the chips and the bonus info together as one
            // tuple.
            Tuple<BRITEVEX.Chips.Api.Model.ChipsDtoModel, CasinoBonusBLInfoModel> opened = null;
            using var viewSubscription = Bus.Subscribe<CasinoBonusBLViewDtoModel>(Topic, "InitCasinoBonusViewResource", v => view = v);
            using var openSubscription = Bus.Subscribe<Tuple<BRITEVEX.Chips.Api.Model.ChipsDtoModel, CasinoBonusBLInfoModel>>(Topic,
                "OpenCasinoBonusWithAdditionalChips", o => opened = o);
            _app.Host.Run(() =>
            {
                Bus.PublishSimple(Component, "InitializeCasinoBonusBLController");
                Bus.Publish(Component, "InitCasinoBonusResource", Tuple.Create(CasinoBonusGameParams.Create("461", 461), "roulette"));
            });
            // The bonus must be loaded for the machine before a restore is asked for.
            FeatureLogin.WaitUntil(() => view != null);

            // The slot's start animation asks for a bonus to restore: the machine's pending choose-minigame game.
            _app.Host.Run(() => Bus.PublishSimple("StartSlotAnimationComponent", "TryToRestoreCasinoBonusEvent"));

            // Restoring from the pending game publishes OpenCasinoBonusWithAdditionalChips, not
            // OpenCasinoBonusByGuid.
            FeatureLogin.WaitUntil(() => opened != null);
            // The pending list is read once per restore.
            Assert.Single(_server.RequestsTo("client/game/choose-minigame"));
        }

        [Fact]
        public void AMachineRestoredWithNoMiniGameOfItsOwnPendingOpensTheFirstBonusTheServerListsForIt()
        {
            _server.Store("client/config", "{\"multiplier\":5}");
            // The choose-minigame game pending is another machine's.
            _server.Store("client/game/choose-minigame", "{\"games\":[{\"gameId\":\"m-2\",\"type\":\"choose-minigame\",\"info\":{\"featureId\":\"437\"}}]}");
            // Two guids are listed for the machine; the assertions below expect the first, cb-2,
            // to be opened.
            _server.Store("client/game/user", "[\"cb-2\",\"cb-3\"]");
            // Answer for reading the cb-2 game before it is opened.
            _server.Store("client/game/instance", "{\"gameGuid\":\"cb-2\",\"gameType\":\"roulette\"}");
            CasinoBonusBLViewDtoModel view = null;
            CasinoBonusBLOpenByGuidDtoModel opened = null;
            // Set only if the additional-chips path runs, which this test expects not to happen.
            var withAdditionalChips = false;
            using var viewSubscription = Bus.Subscribe<CasinoBonusBLViewDtoModel>(Topic, "InitCasinoBonusViewResource", v => view = v);
            using var openSubscription = Bus.Subscribe<CasinoBonusBLOpenByGuidDtoModel>(Topic, "OpenCasinoBonusByGuid", o => opened = o);
            using var chipsSubscription = Bus.Subscribe<Tuple<BRITEVEX.Chips.Api.Model.ChipsDtoModel, CasinoBonusBLInfoModel>>(Topic,
                "OpenCasinoBonusWithAdditionalChips", _ => withAdditionalChips = true);
            _app.Host.Run(() =>
            {
                Bus.PublishSimple(Component, "InitializeCasinoBonusBLController");
                Bus.Publish(Component, "InitCasinoBonusResource", Tuple.Create(CasinoBonusGameParams.Create("461", 461), "roulette"));
            });
            FeatureLogin.WaitUntil(() => view != null);

            // The slot's start animation asks for a bonus to restore (as 126's RouletteNightsStartSlotAnimationComponent).
            _app.Host.Run(() => Bus.PublishSimple("StartSlotAnimationComponent", "TryToRestoreCasinoBonusEvent"));

            FeatureLogin.WaitUntil(() => opened != null);
            // Guid cb-2 is the first listed, resource 461 is the machine's, and showAppearing is
            // true for a restored bonus.
            Assert.Equal(("cb-2", 461, true), (opened.gameGuid, opened.resourceId, opened.showAppearing));
            // The list is asked for by gameOwner set to the machine id 461; the query is unescaped
            // so the text match works.
            Assert.Contains("gameOwner=461", Uri.UnescapeDataString(_server.RequestsTo("client/game/user")[0].Query));
            // Only the chosen guid is read from the service, and only once.
            Assert.Contains("cb-2", Assert.Single(_server.RequestsTo("client/game/instance")).Query);
            // A pending game that belongs to another feature (437) must not open the bonus with
            // additional chips.
            Assert.False(withAdditionalChips);
        }

        [Fact]
        public void ABonusOpenedByItsGuidIsPlayedAtTheServiceAndItsResultPublished()
        {
            // The service's answers for reading game rg-1 and for playing it.
            _server.Store("client/game/instance", "{\"gameGuid\":\"rg-1\",\"gameType\":\"roulette\"}");
            _server.Store("client/game/play", "{\"totalWin\":3600}");
            // Both results are captured by subscriptions on Topic, one for opening and one for the
            // play.
            CasinoBonusBLOpenByGuidDtoModel opened = null;
            CasinoBonusBLResultModel result = null;
            using var openSubscription = Bus.Subscribe<CasinoBonusBLOpenByGuidDtoModel>(Topic, "OpenCasinoBonusByGuid", o => opened = o);
            using var playSubscription = Bus.Subscribe<CasinoBonusBLResultModel>(Topic, "OnPlayDelegate", r => result = r);

            // The open is triggered by the SicBo topic's OpenSicBoByGuid, with guid rg-1 and
            // resource id "461" as a string; the test never awaits the TaskCompletionSource.
            _app.Host.Run(() => Bus.Publish("BRITEVEX.SicBoBonus", "OpenSicBoByGuid", new OpenSicBoParams("rg-1", "461", new System.Threading.Tasks.TaskCompletionSource())));
            FeatureLogin.WaitUntil(() => opened != null);
            // The string "461" arrives as resource 461; chips 12 come from the shared state stored
            // in the constructor.
            Assert.Equal(("rg-1", 461, "rg-1", 12), (opened.gameGuid, opened.resourceId, opened.casinoBonusBLBonusInfoModel.Guid, opened.chipsDtoModel.ChipsAmount));
            // The game instance is read once, with the guid in the query.
            Assert.Contains("rg-1", Assert.Single(_server.RequestsTo("client/game/instance")).Query);

            // The view's play delegate sends the bets as strings; "red:100" is passed through to
            // the play request.
            _app.Host.Run(() => Bus.Publish("BRITEVEX.CasinoBonusView", "OnPlayDelegate", new[] { "red:100" }));
            FeatureLogin.WaitUntil(() => result != null);
            // TotalWin 3600 is taken from the play answer.
            Assert.Equal(3600d, result.TotalWin);
            // The body is unescaped before matching, since the guid and bet text must appear
            // literally.
            var play = Uri.UnescapeDataString(Assert.Single(_server.RequestsTo("client/game/play")).Body);
            Assert.Contains("rg-1", play);
            Assert.Contains("red:100", play);
        }

        [Fact]
        public void AMachineRestoredWithNoBonusPendingTellsTheSlotItsBonusIsClosed()
        {
            _server.Store("client/config", "{\"multiplier\":5}");
            // No pending minigame and an empty game list, so no bonus can be reopened.
            _server.Store("client/game/choose-minigame", "{\"games\":[]}");
            _server.Store("client/game/user", "[]");
            CasinoBonusBLViewDtoModel view = null;
            var closed = false;
            using var viewSubscription = Bus.Subscribe<CasinoBonusBLViewDtoModel>(Topic, "InitCasinoBonusViewResource", v => view = v);
            // The slot activities topic's CloseSicBo is the signal that the bonus is closed.
            using var closeSubscription = Bus.SubscribeSimple("BRITEVEX.Machines:SlotActivities", "CloseSicBo", () => closed = true);
            _app.Host.Run(() =>
            {
                Bus.PublishSimple(Component, "InitializeCasinoBonusBLController");
                Bus.Publish(Component, "InitCasinoBonusResource", Tuple.Create(CasinoBonusGameParams.Create("461", 461), "roulette"));
            });
            FeatureLogin.WaitUntil(() => view != null);

            _app.Host.Run(() => Bus.PublishSimple("StartSlotAnimationComponent", "TryToRestoreCasinoBonusEvent"));

            FeatureLogin.WaitUntil(() => closed);
            // The game list is still asked for once, even with no pending game.
            Assert.Single(_server.RequestsTo("client/game/user"));
            // With nothing listed, no game instance is read.
            Assert.Empty(_server.RequestsTo("client/game/instance"));
        }

        [Fact]
        public void ARouletteTheRecoveryNamesReopensTheBonusTheServerListsForTheDefaultGame()
        {
            // No machine is loaded in this test; the recovery path alone must find cb-4.
            _server.Store("client/game/user", "[\"cb-4\"]");
            _server.Store("client/game/instance", "{\"gameGuid\":\"cb-4\",\"gameType\":\"roulette\"}");
            CasinoBonusBLOpenByGuidDtoModel opened = null;
            using var subscription = Bus.Subscribe<CasinoBonusBLOpenByGuidDtoModel>(Topic, "OpenCasinoBonusByGuid", o => opened = o);

            // The recoverable types, as the recovery's root controller publishes them.
            _app.Host.Run(() => Bus.Publish("BRITEVEX.Recovery", "PublishRecoverableTypes", new RecoverableTypesParams { RecoverableTypes = { "Roulette" } }));

            FeatureLogin.WaitUntil(() => opened != null);
            // Resource 461 is expected even though no InitCasinoBonusResource was sent.
            Assert.Equal(("cb-4", 461), (opened.gameGuid, opened.resourceId));
            // The recovery asks with gameOwner roulette-gcp rather than a machine id.
            Assert.Contains("gameOwner=roulette-gcp", Uri.UnescapeDataString(_server.RequestsTo("client/game/user")[0].Query));
        }

        [Fact]
        public void ARouletteTheRecoveryReopenedIsNotReopenedAgainWhenTheScreenChangesWhileItIsPlayed()
        {
            _server.Store("client/game/user", "[\"cb-4\"]");
            _server.Store("client/game/instance", "{\"gameGuid\":\"cb-4\",\"gameType\":\"roulette\"}");
            CasinoBonusBLOpenByGuidDtoModel opened = null;
            using var subscription = Bus.Subscribe<CasinoBonusBLOpenByGuidDtoModel>(Topic, "OpenCasinoBonusByGuid", o => opened = o);
            _app.Host.Run(() => Bus.Publish("BRITEVEX.Recovery", "PublishRecoverableTypes", new RecoverableTypesParams { RecoverableTypes = { "Roulette" } }));
            // The first reopen must finish before the screen change, so that the single request
            // counts below belong to it.
            FeatureLogin.WaitUntil(() => opened != null);

            // A machine's screen comes up while the reopened game is still played.
            _app.Host.Run(() => _app.Resolve<ObservableViewContext>().ViewContextApplicationState = SF.Common.GameState.ApplicationState.MachineReady);
            // A fixed wait, because a request that never happens cannot be polled for.
            System.Threading.Thread.Sleep(1000);

            // Still one list request and one instance request, so the screen change did not start
            // a second reopen.
            Assert.Single(_server.RequestsTo("client/game/user"));
            Assert.Single(_server.RequestsTo("client/game/instance"));
        }

        [Fact]
        public void AGiftedCasinoBonusOpensItsGameAndOtherSkusAreNotPlayed()
        {
            _server.Store("client/game/instance", "{\"gameGuid\":\"cb-5\",\"gameType\":\"roulette\"}");
            CasinoBonusBLOpenByGuidDtoModel opened = null;
            using var subscription = Bus.Subscribe<CasinoBonusBLOpenByGuidDtoModel>(Topic, "OpenCasinoBonusByGuid", o => opened = o);

            // The collected gifts, as the inbox's collect publishes them.
            _app.Host.Run(() => Bus.Publish("BRITEVEX.Arena:GiftUserBonuses", "UserBonusCollected",
                new[] { new BonusCollectedItemParams { SkuId = 115, Result = "other" }, new BonusCollectedItemParams { SkuId = 190, Result = "cb-5" } }));

            FeatureLogin.WaitUntil(() => opened != null);
            Assert.Equal("cb-5", opened.gameGuid);
            // Only cb-5 is read, and only once, so the 115 item caused no request.
            Assert.Contains("cb-5", Assert.Single(_server.RequestsTo("client/game/instance")).Query);
        }

        [Fact]
        public void ABonusTheServiceCannotReadShowsTheConnectionLostPopupWhoseOkGoesBackToTheLobby()
        {
            // The next instance request gets HTTP 500, so reading the bonus fails.
            _server.Enqueue("client/game/instance", 500);
            var backToLobby = false;
            using var subscription = Bus.SubscribeSimple(Topic, "BackToLobby", () => backToLobby = true);

            _app.Host.Run(() => Bus.Publish("BRITEVEX.SicBoBonus", "OpenSicBoByGuid", new OpenSicBoParams("rg-2", "461", new System.Threading.Tasks.TaskCompletionSource())));
            ConnectionLostPopup popup = null;
            // Find runs on the host thread on each poll; the assignment inside the lambda keeps
            // the popup once it is found.
            FeatureLogin.WaitUntil(() => (popup = _app.Host.Run(() => FeatureLogin.Find<ConnectionLostPopup>(Screen))) != null);
            // Showing the popup must not leave to the lobby by itself.
            Assert.False(backToLobby);

            // Only the popup's OK publishes BackToLobby.
            _app.Host.Run(() => popup.ButtonOk.Tap());
            FeatureLogin.WaitUntil(() => backToLobby);
        }

        /// <summary>
        /// The root node of the current view, which the popup search walks.
        /// </summary>
        private ContainerNode Screen => _app.Resolve<IObservableViewContext>().ViewContext.View;

        public void Dispose()
        {
            // The session is disposed on the host thread, where its objects were used.
            _app.Host.Run(() => _session.Dispose());
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            // An IOException from a file still held open is ignored so that cleanup cannot fail
            // the test.
            try { Directory.Delete(_root, true); } catch (IOException) { }
        }
    }
}
