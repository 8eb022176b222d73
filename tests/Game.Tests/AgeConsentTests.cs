/*
 * Runs the age consent controllers as the login flow does: each is made by the app's controller
 * factory and added under a started parent ControllerBase on the current view context. The
 * constructor starts a fresh app with max_age 99, a "{}" answer at the age consent path and a
 * known login token. The tests then tap and type through the popup and read what reached the
 * server. Run returns both the parent and the result task, so a test can close the flow by
 * disposing the parent or wait for its result with Wait. Every touch of the scene goes through
 * Host.Run on the game's thread.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using BRITEVEX.AgeConsent.Controller;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Authentication.Model;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using Core;
using DynamicConfig;
using Monosyne;
using Monosyne.Input;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Newtonsoft.Json.Linq;
using Server;
using SF.Common.Controllers.Infra;
using SF.Common.View;
using SF.Common.View.Communication;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 026's age gate as the login flow runs it: the controller is made by the program's controller factory and run
    /// under a parent on the screen's view context; its popups (blank placeholder scenes in the content) wait for the
    /// "age_consent_popup" remote assets, the age goes to the server stand-in, the support pages open in the device's
    /// browser.
    /// </summary>
    [Collection("App")]
    public sealed class AgeConsentTests : IDisposable
    {
        /// <summary>
        /// The same relative path is used to store the answer and to read back the requests made to
        /// it.
        /// </summary>
        private const string AgeConsentPath = "age_consent/age-consent";

        private readonly string _content = Path.Combine(Path.GetTempPath(), "age-consent-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;

        public AgeConsentTests()
        {
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _content);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            // Started after both environment variables are set, so the app reads this test's
            // folder and server.
            _app = TestApp.Start();

            var config = _app.Resolve<DynamicConfigStore>();
            // The cap is what the first test checks: "1a0b7" keeps only its digits, "107", which
            // is over 99, so "99" is sent.
            config.Set("age_consent:max_age", 99);
            _server.Store(AgeConsentPath, "{}");
            // The token each age request body must carry as "loginToken".
            _app.Resolve<ILastRegistrationModeStorage>().LoginToken = "login-token-7";
        }

        private ContainerNode Screen => _app.Resolve<IObservableViewContext>().ViewContext is ViewContext context ? context.View : null;

        [Fact]
        public void The_age_typed_is_sent_with_the_login_token_as_digits_only_and_capped_at_max_age()
        {
            var (_, run) = Run<AgeConsentRequiredController>();

            Type("1a0b7");
            // Confirm only takes touches once a digit has been typed, so this tap sends the age.
            _app.Host.Run(() => Find<ButtonNode>("btn_confirm").Tap());

            Assert.True(Wait(run).IsCompleted);
            var body = JObject.Parse(_server.RequestsTo(AgeConsentPath).Single().Body);
            Assert.Equal("login-token-7", (string)body["loginToken"]);
            Assert.Equal("99", (string)body["parameters"]["age"]);
            // A finished flow leaves no views shown on the context.
            Assert.Empty(((ViewContext)_app.Resolve<IObservableViewContext>().ViewContext).ShownViews);
        }

        [Fact]
        public void Confirm_takes_no_touch_until_a_digit_is_typed()
        {
            Run<AgeConsentRequiredController>();

            Type("ab");
            _app.Host.Run(() => Find<ButtonNode>("btn_confirm").Tap());
            // Idle lets the tap be handled before the checks; the editor still present and the
            // pencil still visible show that nothing was confirmed.
            _app.Host.Idle();
            Assert.NotNull(Find<TextLineEditorNode>("ageEditor"));
            Assert.True(Find<ControlNode>("pencil").Visible);

            Type("5");
            // One digit is enough for Confirm to take touches, and the pencil hides once the field
            // has text.
            Assert.True(Find<ButtonNode>("btn_confirm").AcceptTouch);
            Assert.False(Find<ControlNode>("pencil").Visible);
            Assert.Equal("5", Find<BitmapTextNode>("txt_age").Text);
        }

        [Fact]
        public void Closing_the_flow_while_the_age_is_asked_sends_nothing()
        {
            var (parent, run) = Run<AgeConsentRequiredController>();
            Type("42");

            // Disposing the parent on the game's thread ends the child flow, which reports a
            // cancelled result.
            _app.Host.Run(parent.Dispose);

            Assert.True(Wait(run).IsCancelled);
            Assert.Empty(((ViewContext)_app.Resolve<IObservableViewContext>().ViewContext).ShownViews);
            // Whatever the flow still did once it was closed has reached the server by now.
            _app.Host.Idle(300);
            // Nothing was confirmed, so the age path must have had no request at all.
            Assert.Empty(_server.RequestsTo(AgeConsentPath));
        }

        [Fact]
        public void A_declined_player_gets_the_support_form_with_the_token_and_the_support_page_without_one()
        {
            // The initializer runs on the controller before it starts, so the support token is set
            // when the popup is built.
            var (_, withToken) = Run<AgeConsentDeclinedController>(c => c.SetSupportToken("support-3"));
            _app.Host.Run(() => Find<ButtonNode>("btn_support").Tap());
            _app.Host.Run(() => Find<ButtonNode>("btn_gotIt").Tap());
            Assert.True(Wait(withToken).IsCompleted);

            var (_, withoutToken) = Run<AgeConsentDeclinedController>();
            _app.Host.Run(() => Find<ButtonNode>("btn_support").Tap());
            _app.Host.Run(() => Find<ButtonNode>("btn_gotIt").Tap());
            // Both runs must end with a completed result after "Got it".
            Assert.True(Wait(withoutToken).IsCompleted);

            // StartedActivities keeps the order the pages were opened: the form with
            // support_token=support-3 first, then the bare support page.
            Assert.Equal(
                new[] { _server.BaseUrl + "customer_support/form/?support_token=support-3", _server.BaseUrl + "customer_support/" },
                _app.Host.StartedActivities.Select(i => i.DataString).ToArray());
        }

        [Fact]
        public void Without_its_assets_the_player_is_told_of_the_service_error_and_the_flow_is_cancelled()
        {
            ((RemoteAssetsHandler)_app.Resolve<IRemoteAssetsHandler>()).FailDownload("age_consent_popup");
            // The asset download is failed before the controller runs, so its popup never gets the
            // "age_consent_popup" assets.
            var (_, run) = Run<AgeConsentRequiredController>();

            // No age editor shows without the assets; btn_ok belongs to the error the player sees
            // instead.
            Assert.Null(Screen.BfSearch<TextLineEditorNode>("ageEditor"));
            _app.Host.Run(() => Find<ButtonNode>("btn_ok").Tap());

            Assert.True(Wait(run).IsCancelled);
            // A flow cancelled this way has sent no age.
            Assert.Empty(_server.RequestsTo(AgeConsentPath));
        }

        public void Dispose()
        {
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            Directory.Delete(_content, true);
        }

        /// <summary>The login flow's way: the controller, made by the factory, runs under a parent on the screen's view context.</summary>
        private (ControllerBase Parent, Task<OperationResult<Unit>> Run) Run<T>(Action<T> initialize = null)
            where T : ControllerWithResultBase<Unit>
        {
            // The parent, the factory call and the views all belong to the game's thread, so the
            // whole setup runs inside Host.Run.
            return _app.Host.Run(() =>
            {
                // The parent is started before the child is added, so the child joins a running
                // parent on the same view context as the screen.
                var parent = new ControllerBase { ViewContext = (ViewContext)_app.Resolve<IObservableViewContext>().ViewContext };
                parent.Start();
                // The task returned by the factory completes with the controller's OperationResult
                // once the flow ends or is cancelled.
                var run = _app.Resolve<IControllerFactory>().CreateAndAddController<T, Unit>(parent, _app.Resolve<IOverlayFactory>(), initialize);
                return (parent, run);
            });
        }

        /// <summary>The player taps the age field and types on the keyboard.</summary>
        private void Type(string text)
        {
            _app.Host.Run(() =>
            {
                // The field is tapped first so the keyboard input goes to it.
                Find<TextLineEditorNode>("ageEditor").Tap();
                _app.Game.Platform.SoftInput.Type(text);
            });
        }

        /// <summary>
        /// Searches the shown screen breadth first by node id on the game's thread.
        /// </summary>
        private T Find<T>(string id) where T : class => _app.Host.Run(() => Screen.BfSearch<T>(id));

        private static OperationResult<Unit> Wait(Task<OperationResult<Unit>> run)
        {
            // Fails with a message after 5 seconds instead of blocking on a flow that never ends.
            Assert.True(run.Wait(TimeSpan.FromSeconds(5)), "the age consent flow did not end");
            return run.Result;
        }
    }
}
