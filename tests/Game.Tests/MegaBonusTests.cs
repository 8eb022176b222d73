/*
 * Drives the signed-in program through its event bus and scene tree to check the golden mega bonus
 * wheel from start to finish. Each test instance gets its own temp content root, its own server
 * whose "mega_bonus" answer holds fifteen wedge values, and a session logged in through
 * FeatureLogin. The constructor sets the environment before TestApp.Start so that the app reads
 * the content root and the server URL. Tests publish bus events on the app host, poll the scene
 * with FeatureLogin.WaitUntil, and then check what the server was asked. Dispose then disposes the
 * session, the app, the SDK state and the server, clears the environment and deletes the folder.
 */
using System;
using System.IO;
using System.Linq;
using Autofac;
using BRITEVEX.EventBusExtensions.Slots;
using BRITEVEX.MegaBonus.Api.Service;
using BRITEVEX.MegaBonus.View;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Shared.Common.Model;
using EventBus;
using EventBus.Extensions;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.Contracts.Session;
using Com.Facebook;
using Facebook.Common;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Server;
using SF.Common.GameState;
using SF.Common.View;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125/MegaBonus in the signed-in program: a golden spin ("Shared:UserBonuses"/StartGoldenMegaBonus) opens the
    /// golden wheel with the wedge values the server gives, at once in the lobby and only once the slot is idle in a
    /// machine; the wheel spun at the server shows the win, and its more-coins button asks for the friends permission in
    /// its popup; the win collected at the server is credited to the balance and the wheel closes (a golden spin's
    /// collect offers no golden spin); the mega bonus settings service gives the level-up popup the most the wheel pays.
    /// </summary>
    [Collection("App")]
    public sealed class MegaBonusTests : IDisposable
    {
        /// <summary>
        /// Keys 0 to 14 give fifteen wedges, which is why the tests wait for fifteen "ValueText"
        /// nodes. Wedge 3 is 5000, which is shown as "5,000", and it is the wedge the spin helper
        /// lands on.
        /// </summary>
        private const string Values = "{\"segments\":{\"0\":250,\"1\":400,\"2\":600,\"3\":5000,\"4\":800,\"5\":400,\"6\":600,\"7\":1500," +
                                      "\"8\":300,\"9\":500,\"10\":700,\"11\":5000,\"12\":300,\"13\":500,\"14\":800},\"bonusMultiplier\":1}";

        /// <summary>
        /// A GUID makes the folder unique to each test instance, so runs never share content;
        /// Dispose deletes it.
        /// </summary>
        private readonly string _root = Path.Combine(Path.GetTempPath(), "mega-bonus-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;

        public MegaBonusTests()
        {
            // These must be set before TestApp.Start, which is when the app reads its settings;
            // Dispose clears both again.
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            // The answer is stored before the app starts, so it is ready when a golden spin asks
            // for the wheel values.
            _server.Store("mega_bonus", Values);
            _app = TestApp.Start();
            // This blocks on the async login; the returned lifetime scope is the session whose
            // services (event bus, balance, permissions) the tests resolve.
            _session = FeatureLogin.LogIn(_app, _server, LoginMode.Standalone, new[] { GameFeature.HeroGame }).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Every scene lookup in these tests searches down from this root node of the
        /// orchestrator's root view context.
        /// </summary>
        private ContainerNode Root => ((ViewContext)_app.Resolve<IModulesOrchestrator>().RootViewContext).View;

        /// <summary>
        /// The publish runs inside _app.Host.Run, so the event is raised on the host rather than on
        /// the test thread.
        /// </summary>
        private void Publish<T>(string topic, string name, T data) => _app.Host.Run(() => _session.Resolve<IEventBusService>().Publish(topic, name, data));

        /// <summary>
        /// This raises the event that starts a golden spin; the event carries no data.
        /// </summary>
        private void GoldenSpinArrives() => _app.Host.Run(() => _session.Resolve<IEventBusService>().PublishSimple("BRITEVEX.Shared:UserBonuses", "StartGoldenMegaBonus"));

        /// <summary>
        /// Collects the text of every "ValueText" node in scene order; an empty array means the
        /// wheel is not shown yet.
        /// </summary>
        private string[] WedgeTexts() => _app.Host.Run(() =>
            Root.FindAllById<BitmapTextNode>("ValueText").Select(t => t.TextLineRenderer.Text).ToArray());

        [Fact]
        public void AGoldenSpinInTheLobbyOpensTheGoldenWheelWithTheServersValues()
        {
            // Puts the program in the lobby, where a golden spin opens at once.
            Publish("BRITEVEX.Arena:TopPanel", "TopPanelLocationUpdated", ApplicationState.Lobby);
            GoldenSpinArrives();

            // Waits for all fifteen wedges and for wedge 3 to show 5000 as "5,000", so the number
            // formatting is checked as well.
            FeatureLogin.WaitUntil(() => WedgeTexts().Length == 15 && WedgeTexts()[3] == "5,000");
            Assert.Equal(new[] { "250", "400", "600", "5,000", "800" }, WedgeTexts().Take(5));
            // The bonus type may travel in the query or in the body, so both are joined before the
            // search; Single also checks that the values were asked for exactly once.
            Assert.Contains("bonusType=goldenBonus", _server.RequestsTo("mega_bonus").Single().Query + _server.RequestsTo("mega_bonus").Single().Body);
            // The screen takes its golden spin look (the golden round).
            Assert.Equal("golden_raund_static", _app.Host.Run(() => FeatureLogin.Find<MegaBonusScreen>(Root)._megaBonus.StateMachine.ActiveState.Id));
        }

        [Fact]
        public void AGoldenSpinInAMachineWaitsUntilTheSlotIsIdle()
        {
            // The two contexts differ only in the third flag, which is true in busy and false in
            // idle.
            var busy = new SlotActivityContext(false, false, true, false, false, false, true);
            var idle = new SlotActivityContext(false, false, false, false, false, false, true);
            // Publishing busy both before and after the golden spin shows that a repeated busy
            // update does not release the spin.
            Publish("BRITEVEX.Machines:SlotActivities", "SlotActivitiesUpdated", busy);
            GoldenSpinArrives();
            Publish("BRITEVEX.Machines:SlotActivities", "SlotActivitiesUpdated", busy);

            // A fixed wait is used because the check is that nothing happens: after it, neither
            // the screen nor a "mega_bonus" request may exist.
            System.Threading.Thread.Sleep(500);
            Assert.Null(_app.Host.Run(() => FeatureLogin.Find<MegaBonusScreen>(Root)));
            Assert.Empty(_server.RequestsTo("mega_bonus"));

            // Once the slot is idle, the held-back spin goes ahead and the wheel shows the
            // server's first value, 250.
            Publish("BRITEVEX.Machines:SlotActivities", "SlotActivitiesUpdated", idle);
            FeatureLogin.WaitUntil(() => WedgeTexts().Length == 15 && WedgeTexts()[0] == "250");
        }

        [Fact]
        public void AfterTheSpinTheMoreCoinsPopupAsksTheSocialNetworkForTheFriendsPermission()
        {
            // Clears SDK state left over from earlier tests. It then registers an account holding
            // both permissions and signs in asking only for "public_profile".
            FacebookSdkStandIn.Reset();
            FacebookSdkStandIn.RegisterUser(new FacebookAccount { Id = "100", Name = "Ann Lee", FirstName = "Ann", LastName = "Lee", AcceptedPermissions = { "public_profile", "user_friends" } });
            _app.Resolve<IFacebook>().Authenticate(new[] { "public_profile" }, ignoreCachedToken: true).GetAwaiter().GetResult();
            SpinTheWheelInTheLobby();

            // A concurrent queue is used because the state machine raises its events on the host
            // while the test reads them from its own thread.
            var resultPanel = new System.Collections.Concurrent.ConcurrentQueue<string>();
            // The handler is hooked up before the tap, so the event posted when the result panel
            // returns cannot be missed.
            _app.Host.Run(() => FeatureLogin.Find<MegaBonusScreen>(Root)._txtBtn.StateMachine.EventPosted += e => resultPanel.Enqueue(e.Name));
            _app.Host.Run(() => FeatureLogin.Find<ButtonNode>(Root, "MoreCoinsBtn").Tap());
            MegaBonusFriendsPermissionsPopup popup = null;
            // Keeps the popup once it appears, so that its next button can be tapped.
            FeatureLogin.WaitUntil(() => (popup = _app.Host.Run(() => FeatureLogin.Find<MegaBonusFriendsPermissionsPopup>(Root))) != null);
            _app.Host.Run(() => popup._nextBtn.Tap());

            // Waits first for the session's permissions manager to report the friends permission,
            // and then for the popup to leave the scene.
            FeatureLogin.WaitUntil(() => _session.Resolve<SocialNetwork.Permissions.IPermissionsManager>()
                .HasPermissionAsync(SocialNetwork.Permissions.Permission.Friends).GetAwaiter().GetResult());
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<MegaBonusFriendsPermissionsPopup>(Root)) == null);
            // The result panel is shown again with the friends' bonus once the permission is read back.
            FeatureLogin.WaitUntil(() => resultPanel.Contains("FriendsBonusText"));
        }

        /// <summary>The golden wheel opened in the lobby and spun at the server until it shows the win of wedge 3.</summary>
        private void SpinTheWheelInTheLobby()
        {
            // The spin answer names wedge 3 with 5000 coins; bonusId 9 is the id that the collect
            // request sends later.
            _server.Store("mega_bonus/spin", "{\"bonusId\":9,\"winId\":3,\"megaBonusAmount\":5000,\"totalAmount\":5000}");
            Publish("BRITEVEX.Arena:TopPanel", "TopPanelLocationUpdated", ApplicationState.Lobby);
            GoldenSpinArrives();
            FeatureLogin.WaitUntil(() => WedgeTexts().Length == 15);

            // The wheel takes the tap once its values are in; it turns (the scene's rotation, played here) until it stops
            // on the server's wedge and shows the win.
            var rotation = new[] { "wheel_rotate", "wheel_rotate_1" };
            // Counts the polls after the spin request so that the two rotation events alternate:
            // frame 0 posts "wheel_rotate", frame 1 posts "wheel_rotate_1", frame 2 posts
            // "wheel_rotate" again.
            var frame = 0;
            FeatureLogin.WaitUntil(() =>
            {
                var wheel = _app.Host.Run(() => FeatureLogin.Find<ButtonNode>(Root, "WheelBtn"));
                // Keeps tapping until the spin request reaches the server, so a tap made before
                // the values are in is simply repeated. After that no more taps are made, and only
                // rotation events are posted.
                if (!_server.RequestsTo("mega_bonus/spin").Any())
                    _app.Host.Run(() => wheel.Tap());
                else
                    _app.Host.Run(() => wheel.PostStateMachineEvent(rotation[frame++ % 2]));
                // Gives the host 200 ms in each round to play the scene before the result text is
                // read.
                _app.Host.Idle(200);
                return _app.Host.Run(() => FeatureLogin.Find<BitmapTextNode>(Root, "ResultText").TextLineRenderer.Text) == "5,000";
            });
            // However many polls it took, exactly one spin request was sent.
            Assert.Single(_server.RequestsTo("mega_bonus/spin"));
        }

        [Fact]
        public void TheWonWedgeIsCollectedAtTheServerAndCreditedToTheBalance()
        {
            // The collect answer sets the balance to 55000, which is the number the test waits for
            // on the balance provider.
            _server.Store("mega_bonus/collect", "{\"balance\":55000,\"bonusValue\":5000,\"evidenceToken\":\"ev-9\"}");
            _server.Store("user_bonuses", "{\"bonuses\":[]}");
            // The golden spin payment page is available, so an empty request list for it later
            // shows that the collect did not ask for it.
            _server.Store("payment_pages/MegaGoldenSpin", "{\"pageId\":5,\"options\":[{\"optionId\":1,\"pageAttributeId\":51," +
                "\"mobileProductName\":\"golden_spin\",\"cost\":1.99,\"currencyId\":0}]}");
            SpinTheWheelInTheLobby();

            _app.Host.Run(() => FeatureLogin.Find<ButtonNode>(Root, "CollectBtn").Tap());

            FeatureLogin.WaitUntil(() => _app.Host.Run(() => _session.Resolve<IBalanceProvider>().Balance.RealBalance) == 55000);
            // The collect body is form-encoded, so it is parsed as a query string; bonusId must be
            // the 9 from the spin answer.
            var collect = System.Web.HttpUtility.ParseQueryString(_server.RequestsTo("mega_bonus/collect").Single().Body);
            Assert.Equal(("9", "false"), (collect["bonusId"], collect["isPageLiked"]));
            // A golden spin's collect offers no golden spin, though the server has its payment page: the wheel closes.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<MegaBonusScreen>(Root)) == null, 20000);
            Assert.Empty(_server.RequestsTo("payment_pages/MegaGoldenSpin"));
            // Over the whole flow, the wheel values were asked for only once.
            Assert.Single(_server.RequestsTo("mega_bonus"));
        }

        [Fact]
        public void TheLevelUpReadsTheMostTheMegaBonusWheelPays()
        {
            // The largest total, 7500 from wedge 2, must win over the largest coin amount, 5000
            // from that same wedge.
            _server.Store("time_bonuses/megaBonus/settings", "{\"wheel\":{\"wedges\":[" +
                Wedge(1, 300, 450) + "," + Wedge(2, 5000, 7500) + "," + Wedge(3, 800, 1200) + "]}}");

            // Resolved from the session and awaited synchronously; it reads the
            // "time_bonuses/megaBonus/settings" answer.
            var settings = _session.Resolve<IMegaBonusService>().GetMegaBonusSettings().GetAwaiter().GetResult();

            // Each Amount comes from skuUnits (the coins), not from totalSkuUnits.
            Assert.Equal(new[] { 300.0, 5000, 800 }, settings.Wedges.Select(w => w.Amount));
            // TrsMultiplier comes from the TRS_BONUS additional win, which Wedge always sets to
            // 50.
            Assert.Equal(50, settings.Wedges[1].TrsMultiplier);
            Assert.Equal(7500, settings.MaxMegaBonusValue);
        }

        /// <summary>
        /// Puts the coins in skuUnits and the total in totalSkuUnits, and adds the difference as a
        /// TRS_BONUS win. For example, Wedge(2, 5000, 7500) gives that win an amount of 2500.
        /// </summary>
        private static string Wedge(int id, double coins, double total) =>
            $"{{\"id\":{id},\"colorId\":0,\"skuUnits\":[{{\"skuId\":\"Coins\",\"skuData\":{{\"amount\":{coins}}}}}]," +
            $"\"totalSkuUnits\":[{{\"skuId\":\"Coins\",\"skuData\":{{\"amount\":{total}}}}}]," +
            $"\"additionalWins\":[{{\"type\":\"TRS_BONUS\",\"multiplier\":50,\"skuUnit\":{{\"skuId\":\"Coins\",\"skuData\":{{\"amount\":{total - coins}}}}}}}]}}";

        public void Dispose()
        {
            // The session scope is disposed on the host thread, and before the app it came from.
            _app.Host.Run(() => _session.Dispose());
            _app.Dispose();
            FacebookSdkStandIn.Reset();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            // The folder may still hold open files; an IOException is ignored so that cleanup
            // cannot fail the test.
            try { Directory.Delete(_root, true); } catch (IOException) { }
        }
    }
}
