using System;
using System.IO;
using BRITEVEX.Arena.Login;
using BRITEVEX.Mobile.Login.Platforms.View;
using BRITEVEX.Contracts.Session;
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
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly StringWriter _output = new StringWriter();
        private readonly TestApp _app;

        public HostConsoleTests()
        {
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
        }

        public void Dispose()
        {
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
        }

        private bool Line(string line) => _app.Host.HandleLine(line, _output);

        private void WaitForLoginScreen() =>
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<LoginScreenWithOneConnect>(_app.Game.RootCanvas)) != null);

        [Fact]
        public void Screen_prints_the_shown_nodes_indented_by_depth()
        {
            WaitForLoginScreen();

            Assert.True(Line("screen"));

            var lines = _output.ToString().Split(Environment.NewLine);
            Assert.Equal("Root ContainerNode visible", lines[0]);
            Assert.Equal("  sceneConnectSocialPopup@ LoginScreenWithOneConnect visible", lines[1]);
            Assert.Contains(lines, l => l.Trim() == "OneConnectBtn ButtonNode hidden");
            var later = Array.FindIndex(lines, l => l.Trim() == "LaterBtn ButtonNode visible");
            Assert.Equal(new string(' ', lines[later].IndexOf('L') + 2) + "BtnName BitmapTextNode visible \"\"", lines[later + 1]);
        }

        [Fact]
        public void Tap_touches_a_shown_widget_by_its_id_and_names_one_nothing_shown_holds()
        {
            WaitForLoginScreen();

            Line("tap OneConnectBtn");
            Assert.Equal("Nothing shown holds a visible, enabled widget \"OneConnectBtn\"" + Environment.NewLine, _output.ToString());
            Assert.Null(_app.Resolve<StartupLogin>().AuthenticatedScope);

            Line("tap LaterBtn");
            Assert.Same(LoginMode.Standalone, FeatureLogin.WaitForSession(_app).LoginMode);
        }

        [Fact]
        public void Back_presses_the_back_button_which_finishes_the_running_game_s_activity()
        {
            Assert.False(Line("back"));
            Assert.True(_app.Activity.IsFinishing);
        }

        [Fact]
        public void Background_and_foreground_pause_and_resume_the_game()
        {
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

            Assert.Equal(new[] { "paused", "resumed" }, events.ToArray());
        }

        [Fact]
        public void Any_other_line_is_a_deep_link()
        {
            var log = new StringWriter();
            Console.SetOut(TextWriter.Synchronized(log));

            Line("game://open?machine=7");

            Assert.Contains("HandleDeeplink: game://open?machine=7", log.ToString());
        }
    }
}
