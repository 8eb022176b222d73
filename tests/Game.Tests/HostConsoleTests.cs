/*
 * Drives the started program through console lines the way standard input would. Each test sends
 * text lines to the host's HandleLine, which writes into one shared StringWriter. The test then
 * checks that printed text, the game's scene graph, or the session the login ends in. The
 * constructor starts a GameServerStandIn and puts its base URL in a process-wide environment
 * variable before TestApp.Start. Dispose undoes the three steps in reverse order. Scene-graph
 * reads go through Host.Run, and most tests first wait for the LoginScreenWithOneConnect node to
 * appear.
 */
using System;
using System.IO;
using System.Linq;
using BRITEVEX.AgeConsent.View;
using BRITEVEX.Arena.Login;
using BRITEVEX.Mobile.Login.Platforms.View;
using BRITEVEX.Contracts.Session;
using DynamicConfig;
using Newtonsoft.Json.Linq;
using Server;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The player's hand on the started program from the console: each line goes through the host's HandleLine, as
    /// the program's Main feeds it standard input.
    /// </summary>
    [Collection("App")]
    public sealed class HostConsoleTests : IDisposable
    {
        /// <summary>
        /// Field initializers run before the constructor body, so the server already exists and has
        /// its BaseUrl when the constructor sets the environment variable.
        /// </summary>
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly StringWriter _output = new StringWriter();
        private readonly TestApp _app;

        public HostConsoleTests()
        {
            // This has to come before TestApp.Start, so that the app starts with this server's URL
            // in its environment.
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
        }

        public void Dispose()
        {
            // The app is disposed before the server it talks to. The variable is then cleared so
            // that later tests in the "App" collection don't inherit this instance's URL; xUnit
            // does not run tests of one collection in parallel.
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
        }

        /// <summary>
        /// The bool is HandleLine's own result. It is true for "screen" and for a "back" that
        /// something on screen took, and false for a "back" that finished the activity. All lines
        /// of one test append to the same _output.
        /// </summary>
        private bool Line(string line) => _app.Host.HandleLine(line, _output);

        /// <summary>
        /// The search runs through Host.Run and looks for a LoginScreenWithOneConnect anywhere
        /// under RootCanvas. WaitUntil returns once that search finds one.
        /// </summary>
        private void WaitForLoginScreen() =>
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<LoginScreenWithOneConnect>(_app.Game.RootCanvas)) != null);

        [Fact]
        public void Screen_prints_the_shown_nodes_indented_by_depth()
        {
            WaitForLoginScreen();

            Assert.True(Line("screen"));

            // Each printed node is one line of "id type visible|hidden". The root comes first,
            // with no indent.
            var lines = _output.ToString().Split(Environment.NewLine);
            Assert.Equal("Root ContainerNode visible", lines[0]);
            // Every level of depth adds two spaces, so a direct child of the root is indented by
            // two.
            Assert.Equal("  sceneConnectSocialPopup@ LoginScreenWithOneConnect visible", lines[1]);
            // Trim is used because the depth of this node isn't fixed by the test. Hidden nodes
            // are printed too, marked "hidden".
            Assert.Contains(lines, l => l.Trim() == "OneConnectBtn ButtonNode hidden");
            var later = Array.FindIndex(lines, l => l.Trim() == "LaterBtn ButtonNode visible");
            // A child line is indented two more spaces than its parent, and text nodes add their
            // quoted text. For example, if LaterBtn's 'L' is at column 6, the next line must start
            // with 8 spaces, then BtnName BitmapTextNode visible "".
            Assert.Equal(new string(' ', lines[later].IndexOf('L') + 2) + "BtnName BitmapTextNode visible \"\"", lines[later + 1]);
        }

        [Fact]
        public void Tap_touches_a_shown_widget_by_its_id_and_names_one_nothing_shown_holds()
        {
            WaitForLoginScreen();

            // OneConnectBtn exists but is hidden, so the tap prints the message, touches nothing,
            // and no authenticated scope is made.
            Line("tap OneConnectBtn");
            Assert.Equal("Nothing shown holds a visible, enabled widget \"OneConnectBtn\"" + Environment.NewLine, _output.ToString());
            Assert.Null(_app.Resolve<StartupLogin>().AuthenticatedScope);

            // LaterBtn is visible and enabled, so the tap starts the guest login, which ends in a
            // Standalone session.
            Line("tap LaterBtn");
            Assert.Same(LoginMode.Standalone, FeatureLogin.WaitForSession(_app).LoginMode);
        }

        [Fact]
        public void Tap_with_an_ancestor_touches_the_widget_of_the_id_under_it_through_the_widget_holding_a_node()
        {
            WaitForLoginScreen();

            // With "ancestor/id", the id is looked up under that ancestor. BtnEmailPhone sits
            // under the hidden OneConnectBtn, so nothing matches.
            Line("tap OneConnectBtn/BtnEmailPhone");
            Assert.Equal("Nothing shown holds a visible, enabled widget \"OneConnectBtn/BtnEmailPhone\"" + Environment.NewLine, _output.ToString());

            // BtnName is a text node, not a widget. The tap reaches the widget that holds it under
            // states_btnLater, which starts the same guest login as LaterBtn.
            Line("tap states_btnLater/BtnName");
            Assert.Same(LoginMode.Standalone, FeatureLogin.WaitForSession(_app).LoginMode);
        }

        [Fact]
        public void Back_goes_to_the_screen_on_top_and_finishes_the_activity_only_when_nothing_shown_takes_it()
        {
            WaitForLoginScreen();

            // The login screen takes the back button as its close: the player goes on as a guest.
            Assert.True(Line("back"));
            Assert.Same(LoginMode.Standalone, FeatureLogin.WaitForSession(_app).LoginMode);
            // Waiting for the login screen to leave the scene makes the second back see what
            // remains after it.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<LoginScreenWithOneConnect>(_app.Game.RootCanvas)) == null);

            // With the login screen gone, nothing shown takes the back, so HandleLine returns
            // false and the activity is set finishing.
            Assert.False(Line("back"));
            Assert.True(_app.Activity.IsFinishing);
        }

        [Fact]
        public void Type_types_into_the_text_field_tapped_as_the_device_keyboard_does()
        {
            // The server asks the new guest's age before it signs them in.
            _server.Enqueue("login", 403, "{\"code\":10116}");
            // This stored response answers the age-consent call; the test later reads the request
            // that was sent to it.
            _server.Store("age_consent/age-consent", "{}");
            var config = _app.Resolve<DynamicConfigStore>();
            // These config values are set before the login tap, so that the age flow started by
            // the 403 uses this server's path.
            config.Set("stage_data:age_consent_service_path", _server.BaseUrl + "age_consent/");
            config.Set("age_consent:max_age", 99);
            WaitForLoginScreen();
            Line("tap LaterBtn");
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<AgeConsentRequiredPopup>(_app.Game.RootCanvas)) != null);

            // The tap gives txt_age the focus, so the following "type" line goes into it. The
            // confirm tap then sends the age.
            Line("tap txt_age");
            Line("type 25");
            Line("tap btn_confirm");

            FeatureLogin.WaitUntil(() => _server.RequestsTo("age_consent/age-consent").Any());
            // The typed text reaches the request body as the string "25", under parameters.age.
            Assert.Equal("25", (string)JObject.Parse(_server.RequestsTo("age_consent/age-consent").Single().Body)["parameters"]["age"]);
            // Empty output means none of the tap or type lines printed a "Nothing shown holds"
            // message.
            Assert.Equal("", _output.ToString());
        }

        [Fact]
        public void Background_and_foreground_pause_and_resume_the_game()
        {
            // A ConcurrentQueue is used because the handlers are subscribed inside Host.Run, while
            // the test reads the events from its own thread.
            var events = new System.Collections.Concurrent.ConcurrentQueue<string>();
            _app.Host.Run(() =>
            {
                _app.Game.EventAggregator.AppPaused.Subscribe(() => events.Enqueue("paused"));
                _app.Game.EventAggregator.AppResumed.Subscribe(() => events.Enqueue("resumed"));
            });

            Line("background");
            _app.Host.Idle(800);
            Line("foreground");
            _app.Host.Idle();

            // Exactly one pause and one resume, in that order.
            Assert.Equal(new[] { "paused", "resumed" }, events.ToArray());
        }

        [Fact]
        public void Any_other_line_is_a_deep_link()
        {
            var log = new StringWriter();
            // TextWriter.Synchronized wraps the log in a thread-safe writer, so console writes
            // from other threads can land in it.
            Console.SetOut(TextWriter.Synchronized(log));

            Line("game://open?machine=7");

            // A line that matches no command goes to HandleDeeplink, which logs the whole line
            // after "HandleDeeplink: ".
            Assert.Contains("HandleDeeplink: game://open?machine=7", log.ToString());
        }
    }
}
