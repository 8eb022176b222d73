/*
 * Tests how the running app handles failed sign-ins and version checks. Most tests start the app,
 * wait for the login screen, make _server fail the next guest login in some way, and tap the guest
 * button. They then check the popup the player sees, or that the sign-in is retried, and whether a
 * session opens. One test starts the app itself so that a store-version variable is already set
 * when the app reads it. Each instance gets its own temporary content folder, and Dispose removes
 * it.
 */
using System;
using System.IO;
using System.Linq;
using Autofac;
using BRITEVEX.AgeConsent.View;
using BRITEVEX.Arena.Login;
using BRITEVEX.CommonViews.Popups;
using BRITEVEX.Mobile.Login.Platforms.View;
using BRITEVEX.Network.RequestConveyors;
using BRITEVEX.ServicePopups;
using BRITEVEX.Shared.Common.Model;
using DynamicConfig;
using EventBus;
using EventBus.Extensions;
using Monosyne.Scene.V3;
using Newtonsoft.Json.Linq;
using Server;
using SF.Common.Env;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 073's mapping of login failures to their popups, in the started program: the login screen is up at start, the
    /// player picks guest, the server stand-in answers the guest sign-in with an error, the popup shows on the game's
    /// root canvas and the player answers it.
    /// </summary>
    [Collection("App")]
    public sealed class MobileLoginFailuresTests : IDisposable
    {
        /// <summary>
        /// Server path whose answers are queued with Enqueue and whose requests are counted.
        /// </summary>
        private const string LoginPath = "login";
        private const string AgeConsentPath = "age_consent/age-consent";

        /// <summary>
        /// A new folder name per test instance, with no hyphens from the "N" format; Dispose
        /// deletes it and everything in it.
        /// </summary>
        private readonly string _content = Path.Combine(Path.GetTempPath(), "login-failures-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        /// <summary>
        /// Not readonly and not started here, because one test has to set an environment variable
        /// before the app starts.
        /// </summary>
        private TestApp _app;

        public MobileLoginFailuresTests()
        {
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _content);
        }

        public void Dispose()
        {
            // The null-conditional handles a test that failed before any app was started.
            _app?.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            // Cleared in every Dispose, even by tests that never set it, so it cannot carry over
            // into a later app start.
            Environment.SetEnvironmentVariable("GAME_SETTING_store_newer_version", null);
            Directory.Delete(_content, true);
        }

        /// <summary>
        /// Both blocked cases send 403; the second expects a popup with no message text.
        /// </summary>
        [Theory]
        [InlineData(403, "10103", "Your login has been restricted.\r\nPlease contact support.")] // restricted login
        [InlineData(403, "10102", null)] // banned user
        public void A_blocked_player_is_asked_to_contact_support_and_gets_the_login_screen_again(int status, string code, string message)
        {
            Start();
            // Queued after the login screen is up and before the tap, so it answers the guest
            // login; the maintenance test's count of 2 shows a queued answer is used for one
            // request only.
            _server.Enqueue(LoginPath, status, Error(code));

            PickGuest();

            var popups = _app.Resolve<ServicePopupsStandIn>();
            FeatureLogin.WaitUntil(() => popups.Requests.Count == 1);
            // The ?. makes a request with no Texts compare as a null message, which is what the
            // second InlineData case expects.
            Assert.Equal(message, popups.Requests.Single().Texts?.Message);
            Assert.NotNull(WaitFor<LoginScreenWithOneConnect>());
            // No authenticated scope means the failed sign-in opened no session.
            Assert.Null(_app.Resolve<StartupLogin>().AuthenticatedScope);
        }

        [Fact]
        public void A_client_below_the_minimum_version_gets_the_mandatory_update_which_opens_the_store()
        {
            Start();
            // Set after start and before the tap, so the check applies to the guest login request.
            _server.Login.MinimumClientVersion = "999.0";

            PickGuest();

            var popup = WaitFor<SlotomaniaUpdateAvailablePopup>();
            // A hidden close button leaves the player only the update button.
            Assert.False(_app.Host.Run(() => popup.CloseButton.Visible));
            _app.Host.Run(() => popup.UpdateButton.Tap());
            var store = _app.Resolve<ApplicationMarketplace>();
            FeatureLogin.WaitUntil(() => store.UpdatePageOpenings == 1);
            Assert.Null(_app.Resolve<StartupLogin>().AuthenticatedScope);
        }

        [Fact]
        public void A_newer_version_in_the_store_is_offered_before_the_login_screen_and_closing_it_lets_login_go_on()
        {
            // Must be set before TestApp.Start, because the update popup is expected to appear
            // before the login screen is built.
            Environment.SetEnvironmentVariable("GAME_SETTING_store_newer_version", "999.0");
            _app = TestApp.Start();

            var popup = WaitFor<SlotomaniaUpdateAvailablePopup>();
            Assert.Null(Find<LoginScreenWithOneConnect>());
            _app.Host.Run(() => popup.CloseButton.Tap());

            PickGuest();

            FeatureLogin.WaitForSession(_app);
            // Closing the popup must not open the store page; only the update button does that.
            Assert.Equal(0, _app.Resolve<ApplicationMarketplace>().UpdatePageOpenings);
        }

        [Fact]
        public void A_sign_in_during_maintenance_runs_again_once_the_maintenance_wait_ends()
        {
            Start();
            // Shortens the retry wait so the second login attempt happens within
            // FeatureLogin.WaitUntil's wait.
            _app.Resolve<MaintenanceErrorHandlerWaiter>().RetryDelay = TimeSpan.FromMilliseconds(50);
            _server.Enqueue(LoginPath, 503, Error("503"));

            PickGuest();

            FeatureLogin.WaitForSession(_app);
            // Two requests: the queued 503 and the retry that succeeds.
            Assert.Equal(2, _server.RequestsTo(LoginPath).Count);
        }

        [Fact]
        public void A_player_whose_consent_is_required_enters_the_age_and_the_sign_in_runs_again()
        {
            Start();
            var config = _app.Resolve<DynamicConfigStore>();
            config.Set("age_consent:max_age", 99);
            // Gives the age-consent endpoint an answer, so the confirmed age can be posted and the
            // sign-in can run again.
            _server.Store(AgeConsentPath, "{}");
            _server.Enqueue(LoginPath, 403, Error("10116"));

            PickGuest();

            var popup = WaitFor<AgeConsentRequiredPopup>();
            // The session ready, so that the app ends with no session still opening in the background.
            var ready = false;
            // Subscribes on the host thread; the using declaration unsubscribes when the test
            // method ends.
            using var subscription = _app.Host.Run(() => _app.Resolve<IEventBusService>().Subscribe<GameSession>("General", "GameSessionReady", s => ready = true));
            _app.Host.Run(() =>
            {
                // Focuses the age field and types in the same host call, so the text goes into
                // that field.
                popup._ageEditor.Tap();
                _app.Game.Platform.SoftInput.Type("21");
            });
            _app.Host.Run(() => popup._btn_confirm.Tap());

            FeatureLogin.WaitForSession(_app);
            FeatureLogin.WaitUntil(() => ready);
            // The server must receive the typed age as the string "21" under parameters.age.
            Assert.Equal("21", (string)JObject.Parse(_server.RequestsTo(AgeConsentPath).Single().Body)["parameters"]["age"]);
        }

        private void Start()
        {
            _app = TestApp.Start();
            // Returns only once the login screen exists, so taps and queued answers made
            // afterwards act on a waiting app.
            WaitFor<LoginScreenWithOneConnect>();
        }

        /// <summary>The player taps the login screen's guest ("later") button.</summary>
        private void PickGuest()
        {
            var screen = WaitFor<LoginScreenWithOneConnect>();
            _app.Host.Run(() => screen._laterBtn.Tap());
        }


        private T WaitFor<T>() where T : AbstractNode
        {
            T found = null;
            // The predicate stores each lookup, so the node that ended the wait is the one
            // returned.
            FeatureLogin.WaitUntil(() => (found = Find<T>()) != null);
            return found;
        }

        /// <summary>The node of this type on the game's scene graph, as the player sees it.</summary>
        private T Find<T>() where T : AbstractNode => _app.Host.Run(() => FeatureLogin.Find<T>(_app.Game.RootCanvas));


        /// <summary>
        /// Error body with the given code and a message built from it, for example
        /// {"code":"503","message":"error 503"}.
        /// </summary>
        private static string Error(string code) => new JObject { ["code"] = code, ["message"] = "error " + code }.ToString();
    }
}
