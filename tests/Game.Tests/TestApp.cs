using System;
using System.Threading;
using Android.App;
using Autofac;
using BRITEVEX.App;
using BRITEVEX.Arena;
using BRITEVEX.XA.Common;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Starts the program as Android does (the host launches the app's Application and launcher
    /// Activity) and leaves it at the end of the test. The host and the app's statics are process-wide,
    /// so tests that start the program run one at a time.
    /// </summary>
    public sealed class TestApp : IDisposable
    {
        private static readonly SemaphoreSlim Gate = new SemaphoreSlim(1, 1);

        private TestApp(string deepLink)
        {
            Gate.Wait();
            try
            {
                Host = AndroidHost.Launch(deepLink, typeof(GameApplication).Assembly);
                // The engine launches the game once the activity's view is up, right after the start.
                Host.Idle();
            }
            catch
            {
                Gate.Release();
                throw;
            }
        }

        public static TestApp Start(string deepLink = null) => new TestApp(deepLink);

        public AndroidHost Host { get; }

        public GameActivity Activity => (GameActivity)Host.Activity;

        public GameApplication Application => (GameApplication)Host.Application;

        public SlotomaniaGame Game => Host.Run(() => (SlotomaniaGame)typeof(MainActivity)
            .GetField("_game", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
            .GetValue(Activity));

        public IContainer Container => Game.Bootstrapper.Container;

        public T Resolve<T>() => Container.Resolve<T>();

        public void Dispose()
        {
            try
            {
                Host.Leave();
            }
            finally
            {
                Gate.Release();
            }
        }
    }

    [CollectionDefinition("App", DisableParallelization = true)]
    public class AppCollection
    {
    }
}
