/*
 * Drives the hero bonus flow in a signed-in session, with the server URL and content root pointed
 * at per-test locations. BonusReady stores the user's heroes and the HeroPower bonus e-1, logs in
 * with the two feature strings and any segments given, and switches the view context to the lobby,
 * where the popups appear. Tests then poll with FeatureLogin.WaitUntil, reach view nodes through
 * Host.Run, tap buttons and check which server paths were requested. The shown code pairs hero 10
 * in the list with the play now popup and an empty list with the unavailable popup.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using Autofac;
using BRITEVEX.ElevatorMiniGame.Api.Model;
using BRITEVEX.ElevatorMiniGame.Api.Parameters;
using BRITEVEX.ElevatorMiniGameAsSku.Flow.CollectAndPlay.PlayNow.View;
using BRITEVEX.ElevatorMiniGameAsSku.Flow.GameUnavailable.View;
using BRITEVEX.Segmentation.API;
using BRITEVEX.UserBonuses.API;
using EventBus;
using EventBus.Extensions.RemoteApi;
using Server;
using SF.Common.GameState;
using SF.Common.UI;
using SF.Common.View;
using SF.Common.View.Communication;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125/ElevatorMiniGameAsSku in the signed-in program (features "ElevatorMiniGameAsSku" and the elevator game's):
    /// a hero bonus the player's bonuses bring is offered in the "play now" popup in the lobby; taken, it is collected
    /// and the elevator mini-game is launched for the hero and game type the collect gave; a bonus whose hero game is
    /// not available shows the unavailable popup and collects nothing.
    /// </summary>
    [Collection("App")]
    public sealed class ElevatorMiniGameAsSkuTests : IDisposable
    {
        /// <summary>
        /// One HeroPower bonus e-1 whose only SKU unit carries heroId 10, the hero that the tests
        /// store.
        /// </summary>
        private const string Bonus = "{\"bonuses\":[{\"bonusId\":\"e-1\",\"bonusType\":\"HeroPower\",\"skuUnits\":[{\"skuData\":{\"heroId\":10}}]}]}";
        private readonly string _root = Path.Combine(Path.GetTempPath(), "elevatorsku-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        /// <summary>
        /// Not readonly because BonusReady sets it; it stays null if a test never reaches login,
        /// which Dispose checks.
        /// </summary>
        private ILifetimeScope _session;

        public ElevatorMiniGameAsSkuTests()
        {
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
        }

        /// <summary>Signs in with the player's heroes and the hero bonus among the player's bonuses; the lobby is on top.</summary>
        private IViewContext BonusReady(string heroes, params GameFeature[] segments)
        {
            // heroes is spliced into the array as given, so an empty string yields {"heroes":[]},
            // a user with no heroes.
            _server.Store("user", "{\"heroes\":[" + heroes + "]}");
            _server.Store("user_bonuses", Bonus);
            // Standalone login, with the segments given (none unless passed) and the two feature
            // strings the flow needs.
            _session = FeatureLogin.LogIn(_app, _server, BRITEVEX.Contracts.Session.LoginMode.Standalone, segments,
                GameFeatureString.ElevatorMiniGameAsSku, GameFeatureString.SlotoShowMiniGame).GetAwaiter().GetResult();
            var lobby = _app.Host.Run(() =>
            {
                // The state is switched to Lobby on the host, and the context read after it is the
                // one whose view the popups are searched in.
                _app.Resolve<ObservableViewContext>().ViewContextApplicationState = ApplicationState.Lobby;
                return _app.Resolve<IObservableViewContext>().ViewContext;
            });
            return lobby;
        }

        [Fact]
        public void AHeroBonusTakenInThePlayNowPopupIsCollectedAndLaunchesTheElevatorGame()
        {
            _server.Store("user_bonuses/e-1/collect", "{\"bonusId\":\"e-1\",\"skuUnitResults\":[{\"skuUnit\":{\"skuData\":{\"heroId\":10}}," +
                "\"rewardResult\":{\"result\":{\"gameType\":\"Hero10\"}}}]}");
            var launched = new ConcurrentQueue<ElevatorMiniGamePlayParameters>();
            // Subscribes before login so that a launch is not missed; each launch's payload is
            // cast to the play parameters and queued, and the subscription is disposed at the end
            // of the test.
            using var subscription = _app.Resolve<IEventBusService>().Subscribe<GuidableObject<PayloadWithFactory>>("BRITEVEX.ElevatorMiniGame",
                "ShowElevatorMiniGame", r => launched.Enqueue((ElevatorMiniGamePlayParameters)r.Payload.PayLoad));
            var lobby = BonusReady("{\"id\":10,\"albumId\":3,\"level\":1,\"cooldown\":0,\"actualityState\":\"ACTIVE\",\"power\":{\"configuration\":{\"gameType\":\"Hero10\"}}}");

            PlayElevatorMiniGameNowPopup popup = null;
            // Polls until the popup is in the lobby's view tree; the assignment inside the lambda
            // keeps the found popup for the tap below.
            FeatureLogin.WaitUntil(() => (popup = _app.Host.Run(() => FeatureLogin.Find<PlayElevatorMiniGameNowPopup>(((ViewContext)lobby).View))) != null);
            // Showing the popup does not collect the bonus by itself.
            Assert.Empty(_server.RequestsTo("user_bonuses/e-1/collect"));
            // Stores an empty bonus list before the tap, so any later fetch of the bonuses no
            // longer returns e-1.
            _server.Store("user_bonuses", "{\"bonuses\":[]}");
            _app.Host.Run(() => popup._startBtn.Tap());

            // The launch follows the tap asynchronously, so the test waits on the queue instead of
            // a fixed delay.
            FeatureLogin.WaitUntil(() => !launched.IsEmpty);
            Assert.Single(_server.RequestsTo("user_bonuses/e-1/collect"));
            var game = launched.Single().MiniGameContext;
            // Hero 10 and game type Hero10 match the collect response's sku data and reward
            // result; the activation source and play mode are the values this flow sets.
            Assert.Equal((10, "Hero10", "SkuBonusActivation", ElevatorMiniGamePlayMode.FreeSkip),
                (game.HeroId, game.GameType, game.ActivationSource, game.PlayMode));
        }

        [Fact]
        public void APlayerOnThePlayNowTutorialSeesItsTooltipOnThePopupAndItsCloseProceedsTheTutorial()
        {
            // Lists the play ask popup tutorial as available; with the FtrTutorial segment, the
            // close button's tooltip is expected on the popup.
            _server.Store("tutorials", "{\"available\":[\"elevator_play_ask_popup\"]}");
            _server.Store("public/v2/proceed", "{\"tutorial\":null,\"stepRewardResults\":[]}");
            var lobby = BonusReady("{\"id\":10,\"albumId\":3,\"level\":1,\"cooldown\":0,\"actualityState\":\"ACTIVE\",\"power\":{\"configuration\":{\"gameType\":\"Hero10\"}}}",
                GameFeature.FtrTutorial);

            PlayElevatorMiniGameNowPopup popup = null;
            FeatureLogin.WaitUntil(() => (popup = _app.Host.Run(() => FeatureLogin.Find<PlayElevatorMiniGameNowPopup>(((ViewContext)lobby).View))) != null);
            // The tooltip's state machine reaches showTooltip some time after the popup appears,
            // so it is polled as well.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => popup._xBtnTooltip.StateMachine.ActiveState?.Id) == "showTooltip");
            Assert.Empty(_server.RequestsTo("public/v2/proceed"));

            // Closing the popup sends the tutorial proceed request, which names the tutorial, and
            // the bonus is not collected.
            _app.Host.Run(() => popup._closeBtn.Tap());
            FeatureLogin.WaitUntil(() => _server.RequestsTo("public/v2/proceed").Any());
            Assert.Contains("elevator_play_ask_popup", _server.RequestsTo("public/v2/proceed").Single().Body);
            Assert.Empty(_server.RequestsTo("user_bonuses/e-1/collect"));
        }

        [Fact]
        public void AHeroBonusCollectedFromTheInboxIsCollectedAtTheServerWhenItsHeroGameIsAvailable()
        {
            _server.Store("user_bonuses/e-1/collect", "{\"bonusId\":\"e-1\",\"skuUnitResults\":[]}");
            var lobby = BonusReady("{\"id\":10,\"albumId\":3,\"level\":1,\"cooldown\":0,\"actualityState\":\"ACTIVE\",\"power\":{\"configuration\":{\"gameType\":\"Hero10\"}}}");
            var bonuses = _session.Resolve<IUserBonusService>();
            BRITEVEX.UserBonuses.API.Model.UserBonuses.UserBonus bonus = null;
            // Waits until the bonus service holds the HeroPower bonus loaded at login before
            // handing it to the inbox command.
            FeatureLogin.WaitUntil(() => (bonus = _app.Host.Run(() => bonuses.GetBonuses(BRITEVEX.Bonuses.API.Models.BonusTypeId.HeroPower).FirstOrDefault())) != null);
            // The inbox collects a bonus with the collect command registered for its type.
            var inboxCollect = _session.Resolve<System.Collections.Generic.IEnumerable<BRITEVEX.PlayerProfile.API.Interface.IInboxSpecificCollectBonusCommand>>()
                .Single(c => c.BonusTypes.Contains(BRITEVEX.Bonuses.API.Models.BonusTypeId.ElevatorMiniGameAsSku));

            // Execute is started on the host and its task is returned; the test polls IsCompleted
            // instead of awaiting it.
            var collect = _app.Host.Run(() => inboxCollect.Execute(bonus, lobby, System.Threading.CancellationToken.None));

            FeatureLogin.WaitUntil(() => collect.IsCompleted);
            // The bonus id comes from the stored collect response.
            Assert.Equal("e-1", collect.Result.BonusId);
            Assert.Single(_server.RequestsTo("user_bonuses/e-1/collect"));
        }

        [Fact]
        public void AHeroBonusWhoseGameIsNotAvailableShowsTheUnavailablePopupAndCollectsNothing()
        {
            // No heroes, so hero 10's game is not available.
            var lobby = BonusReady("");

            ElevatorMiniGameUnavailablePopup popup = null;
            FeatureLogin.WaitUntil(() => (popup = _app.Host.Run(() => FeatureLogin.Find<ElevatorMiniGameUnavailablePopup>(((ViewContext)lobby).View))) != null);
            // The content popup's state machine is in its unavailable state.
            Assert.Equal("unavailable", _app.Host.Run(() => popup._contentPopup.StateMachine.ActiveState?.Id));
            Assert.Null(_app.Host.Run(() => FeatureLogin.Find<PlayElevatorMiniGameNowPopup>(((ViewContext)lobby).View)));
            Assert.Empty(_server.RequestsTo("user_bonuses/e-1/collect"));
        }

        public void Dispose()
        {
            // Only a test that got as far as login has a session, and it is disposed on the host
            // like other scene work.
            if (_session != null)
                _app.Host.Run(() => _session.Dispose());
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            // Best-effort cleanup: an IOException is swallowed.
            try { Directory.Delete(_root, true); } catch (IOException) { }
        }
    }
}
