/*
 * Runs the started app against a fresh local server and a temporary content folder that holds
 * machine 15's content, then checks the tournament feature in two ways. One test stores contest
 * 9's info on the server and signs in with the Tournamania feature. It waits for the panel
 * activation controller, opens machine 15 through a SwitchGame event for contest 9, and reads the
 * player count from the panel found in the machine's view. The other test builds a
 * TournamentProgress over bare text and bar nodes on the host and checks the text and colour it
 * sets. The constructor and Dispose set and clear process-wide environment variables, and the App
 * collection keeps the classes that share them from running at the same time.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using BRITEVEX.Contracts.Session;
using BRITEVEX.Games.API.Events;
using BRITEVEX.Machines.Tournamania.View;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Tournamania.View;
using DynamicConfig;
using EventBus;
using Monosyne;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using SF.Common.View;
using Server;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125's contests in the started program: the progress countdown (the tournament panel's) shows the time left and
    /// colours the progress by the time gone; a machine opened for a running contest shows the tournament panel (the
    /// feature's starter, its panel activation controller and the contests service).
    /// </summary>
    [Collection("App")]
    public sealed class TournamaniaTests : IDisposable
    {
        /// <summary>
        /// xUnit builds one class instance per test, so each test gets its own folder and never
        /// sees another test's content; Dispose deletes it.
        /// </summary>
        private readonly string _root = Path.Combine(Path.GetTempPath(), "tournamania-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;

        public TournamaniaTests()
        {
            // The content is written and both variables are set before TestApp.Start, so the app
            // started next sees this folder and this server's address.
            Directory.CreateDirectory(_root);
            Machine15.WriteContent(_root);
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
        }

        [Fact]
        public void AMachineOpenedForARunningContestShowsItsTournamentPanel()
        {
            // The contest info is stored before sign-in so it is already on the server when the
            // panel asks for contest 9.
            _server.Store("contests/9/info", "{\"totalPlayers\":1200,\"prize\":5000000,\"prizesCount\":100,\"secondsLeft\":3600," +
                "\"durationSeconds\":7200,\"me\":{\"snId\":\"7\",\"rank\":40,\"score\":900},\"nextUsers\":[{\"snId\":\"3\",\"name\":\"Ann\"," +
                "\"rank\":39,\"score\":950},{\"snId\":\"7\",\"rank\":40,\"score\":900}],\"highScores\":[]}");
            // Blocks on the async sign-in; the session it returns is needed later to load the
            // machine.
            var session = FeatureLogin.LogIn(_app, _server, LoginMode.Standalone, new[] { GameFeature.Tournamania }).GetAwaiter().GetResult();
            // The controller appears in the orchestrator some time after login, so its tag is
            // polled on the host until it resolves.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => _app.Resolve<ModulesOrchestrator>().GetByTag("TournamaniaPanelActivationController")) != null);
            // Points the slots service at this server before the machine loads, so machine 15's
            // calls reach the stored answers.
            _app.Resolve<DynamicConfigStore>().Set("stage_data:video_slots_service_path", _server.BaseUrl + "slots/");
            _server.Store("user_messages/trigger", "{\"messages\":[]}");

            // Machine 15 is opened for the contest: once it is shown, its left side bar asks the features for their panels.
            Machine15.Load(_app, _server, session, launch: g => _app.Resolve<IEventBusService>().Publish("BRITEVEX.Shared:Games", "SwitchGame", new SwitchGameEvent(g, 9)));
            TournamaniaGamePanel panel = null;
            // Polls the machine view until the panel is added; the assignment inside the lambda
            // keeps the found panel for the assertion.
            FeatureLogin.WaitUntil(() => (panel = _app.Host.Run(() => FeatureLogin.Find<TournamaniaGamePanel>(_app.Resolve<IObservableMachineViewContext>().ViewContext.View))) != null);
            // The stored totalPlayers of 1200 is shown with a group separator, as "1,200".
            Assert.Equal("1,200", _app.Host.Run(() => panel._playersTxt.TextLineRenderer.Text));
        }

        [Fact]
        public void TheCountdownShowsTheTimeLeftAndColoursTheProgress()
        {
            _app.Host.Run(() =>
            {
                var timer = new BitmapTextNode(_app.Game);
                var bar = new ProgressBarNode(_app.Game);
                var progress = new TournamentProgress(timer, bar);
                var reported = -1;

                // 3725 s is 1 h 2 min 5 s, which is shown as "01:02:05", and the callback receives
                // the same 3725 seconds left.
                progress.Update(TimeSpan.FromSeconds(3725), TimeSpan.FromSeconds(7200), s => reported = s);
                Assert.Equal("01:02:05", timer.TextLineRenderer.Text);
                Assert.Equal(3725, reported);
                // 3475 of the 7200 s have gone, a little under half, and the bar is expected to be
                // this green.
                Assert.Equal(new Color(new ColorF(0.09f, 0.99f, 0.00f, 1f)), bar.TransformModel.Color);

                // This call passes no callback. With 7 s left the text drops to a bare "7", and
                // the bar turns to the red expected below.
                progress.Update(TimeSpan.FromSeconds(7), TimeSpan.FromSeconds(7200));
                Assert.Equal("7", timer.TextLineRenderer.Text);
                Assert.Equal(new Color(new ColorF(0.78f, 0.00f, 0.00f, 1f)), bar.TransformModel.Color);
            });
        }

        public void Dispose()
        {
            // The app is disposed before the server it talks to, and the variables are cleared so
            // the next class in the collection starts without them.
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            // An IOException while deleting the folder is ignored, so cleanup does not fail the
            // test.
            try { Directory.Delete(_root, true); } catch (IOException) { }
        }
    }
}
