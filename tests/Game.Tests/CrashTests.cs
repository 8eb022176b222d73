/*
 * Checks the crash collector in a started app. A collected exception is stored, read back with its
 * message, a custom marker and platform info, and then deleted. An exception thrown by work posted
 * to the game thread makes the game replace its services and keep running. Each test starts its
 * own app and first waits for CrashCollector.Current to be set. Crash ids that existed before the
 * test are excluded, so earlier stored crashes don't break the single-new-id checks.
 */
using System;
using System.Threading;
using Core.Crashes;
using EventBus;
using Xunit;

namespace Game.Tests
{
    [Collection("App")]
    public class CrashTests
    {
        /// <summary>
        /// Polls at most 100 times at 50 ms, about five seconds, and returns null if no collector
        /// has appeared by then.
        /// </summary>
        private static CrashCollector WaitForCollector()
        {
            // The crash handler is set up off the main thread during the early start.
            for (var i = 0; i < 100 && CrashCollector.Current == null; i++)
                Thread.Sleep(50);
            return CrashCollector.Current;
        }

        [Fact]
        public void A_collected_crash_is_stored_read_back_and_deleted()
        {
            using (TestApp.Start())
            {
                var collector = WaitForCollector();
                var before = collector.GetCrashIds();

                // With isCustom true, the stored stack trace carries the Handled: Custom marker
                // checked below.
                collector.Collect(new InvalidOperationException("reel stopped"), isCustom: true);

                var id = Assert.Single(collector.GetCrashIds(), crashId => Array.IndexOf(before, crashId) < 0);
                var crash = collector.GetCrash(id);
                Assert.Contains("reel stopped", crash.StackTrace);
                Assert.Contains("Handled: Custom", crash.StackTrace);

                collector.DeleteCrash(id);
                Assert.DoesNotContain(id, collector.GetCrashIds());
            }
        }

        [Fact]
        public void A_stored_crash_keeps_the_platform_info()
        {
            using (TestApp.Start())
            {
                var collector = WaitForCollector();
                var before = collector.GetCrashIds();

                collector.Collect(new InvalidOperationException("reel stopped"));

                var id = Assert.Single(collector.GetCrashIds(), crashId => Array.IndexOf(before, crashId) < 0);
                // The stored platform info includes the app's package name; the crash is then
                // deleted so it doesn't build up across runs.
                Assert.Contains("com.britevex.game", collector.GetCrash(id).PlatformInfo);
                collector.DeleteCrash(id);
            }
        }

        [Fact]
        public void Game_work_that_throws_in_a_frame_restarts_the_game_instead_of_crashing()
        {
            using (var app = TestApp.Start())
            {
                WaitForCollector();
                var busBefore = app.Resolve<IEventBusService>();

                // The throw happens inside a frame on the game thread. The loop then idles in 20
                // ms steps, up to 100 times, until resolving the event bus gives a new instance,
                // which shows the game has restarted its services.
                app.Game.Platform.GameThreadEnvironment.Post(() => throw new InvalidOperationException("bad frame"));
                for (var i = 0; i < 100 && ReferenceEquals(app.Host.Run(() => app.Resolve<IEventBusService>()), busBefore); i++)
                    app.Host.Idle(20);

                Assert.NotSame(busBefore, app.Resolve<IEventBusService>());
                // The game is still Running afterwards: the restart replaced the failed state
                // instead of ending the game.
                Assert.Equal(Monosyne.GameState.Running, app.Game.GameState);
            }
        }
    }
}
