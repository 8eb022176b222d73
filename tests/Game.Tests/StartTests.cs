/*
 * Starts the app in the test process and checks the Android start path: the lifecycle, container
 * build and launch appear in order in the console output, intents carrying links reach the game's
 * deeplink handling, and moving to the background and back raises the game's pause and resume
 * events. Each test captures the console before starting the app, and the assertions run on the
 * captured text.
 */
using System;
using System.IO;
using System.Linq;
using Android.Content;
using Android.OS;
using BRITEVEX.Arena;
using Xunit;

namespace Game.Tests
{
    [Collection("App")]
    public class StartTests
    {
        private static StringWriter CaptureConsole()
        {
            var output = new StringWriter();
            // The writer is wrapped with TextWriter.Synchronized so that writes from the host's
            // threads and from the test thread don't interleave inside it.
            Console.SetOut(TextWriter.Synchronized(output));
            return output;
        }

        /// <summary>
        /// The 16 is the length of "HandleDeeplink: ", so the link starts right after the marker.
        /// Trim removes the "\r" that a "\r\n" line ending leaves behind after splitting on "\n".
        /// </summary>
        private static string[] DeeplinksHandled(StringWriter log) =>
            log.ToString().Split('\n').Where(l => l.Contains("HandleDeeplink: ")).Select(l => l.Substring(l.IndexOf("HandleDeeplink: ", StringComparison.Ordinal) + 16).Trim()).ToArray();

        [Fact]
        public void The_start_runs_the_lifecycle_builds_the_container_and_hands_the_launch_link_to_the_game()
        {
            var log = CaptureConsole();
            using (var app = TestApp.Start("game://open?machine=7"))
            {
                Assert.Equal(Monosyne.GameState.Running, app.Game.GameState);
                Assert.NotNull(app.Resolve<EventBus.IEventBusService>());
            }
            var text = log.ToString();
            // IndexOf gives each marker's first position, and -1 means the marker never appeared.
            // Comparing the array with its sorted copy passes only when the first occurrences come
            // in the listed order.
            var order = new[] { "Application.OnCreate", "MainActivity#", "OnStart", "OnResume", "Game created", "Container built", "Game launched", "HandleDeeplink: game://open?machine=7", "OnPause", "OnStop", "OnDestroy" }
                .Select(marker => text.IndexOf(marker, StringComparison.Ordinal)).ToArray();
            Assert.DoesNotContain(-1, order);
            Assert.Equal(order.OrderBy(i => i), order);
        }

        [Fact]
        public void Intents_reach_the_game_by_action_data_and_app_link_target()
        {
            var log = CaptureConsole();
            using (var app = TestApp.Start())
            {
                app.Host.OpenLink("game://view");
                app.Host.DeliverIntent(new Intent("com.facebook.application.123", Android.Net.Uri.Parse("game://facebook")));
                var appLink = new Bundle();
                appLink.PutString("target_url", "https://game.example/target");
                var extras = new Bundle();
                extras.PutBundle("al_applink_data", appLink);
                app.Host.DeliverIntent(new Intent(Intent.ActionMain).PutExtras(extras));
                app.Host.DeliverIntent(new Intent(Intent.ActionMain));
                // The assertion below expects three links: the data of the custom action, the app
                // link's target_url, and the plain link. A bare ActionMain with no data and a SEND
                // intent add nothing.
                app.Host.DeliverIntent(new Intent("android.intent.action.SEND", Android.Net.Uri.Parse("game://ignored")));
            }

            Assert.Equal(new[] { "game://view", "game://facebook", "https://game.example/target" }, DeeplinksHandled(log));
        }

        [Fact]
        public void Going_to_the_background_and_back_pauses_and_resumes_the_game()
        {
            using (var app = TestApp.Start())
            {
                var events = new System.Collections.Concurrent.ConcurrentQueue<string>();
                // Subscribing inside Host.Run puts the handlers on the host's thread. The
                // concurrent queue lets the test thread read what they enqueue.
                app.Host.Run(() =>
                {
                    app.Game.EventAggregator.AppPaused.Subscribe(() => events.Enqueue("paused"));
                    app.Game.EventAggregator.AppResumed.Subscribe(() => events.Enqueue("resumed"));
                });

                app.Host.MoveToBackground();
                app.Host.Idle(800);
                app.Host.BringToForeground();
                app.Host.Idle();

                Assert.Equal(new[] { "paused", "resumed" }, events.ToArray());
            }
        }
    }
}
