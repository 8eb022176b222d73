using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Autofac;
using BRITEVEX.App;
using BRITEVEX.Arena;
using BRITEVEX.AutofacExtensions;
using DynamicConfig;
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
        private readonly ConsoleInput _input;
        private readonly TextReader _stdin;
        private readonly Task<int> _main;

        private TestApp(string deepLink, IDictionary<string, object> dynamicConfig, Action<ContainerBuilder> beforeStart)
        {
            Gate.Wait();
            try
            {
                CopyProgramContent();
                Host = AndroidHost.Launch(deepLink, typeof(GameApplication).Assembly,
                    dynamicConfig == null && beforeStart == null ? null : (Action<Application>)(app =>
                        ((GameApplication)app).EarlyBootstrapper.AppConfig.AdditionalModules = new[] { new BeforeStartModule(dynamicConfig, beforeStart) }));
                // The engine launches the game once the activity's view is up, right after the start.
                Host.Idle();
            }
            catch
            {
                Gate.Release();
                throw;
            }
        }

        private TestApp(string deepLink)
        {
            Gate.Wait();
            try
            {
                CopyProgramContent();
                // As `dotnet run --project Game` runs it: its entry point, with the link as its argument and the test's
                // lines as its standard input. Main launches the app from the entry assembly, then reads its input.
                _input = new ConsoleInput();
                _stdin = Console.In;
                Console.SetIn(_input);
                var entry = Assembly.GetEntryAssembly();
                Assembly.SetEntryAssembly(typeof(GameApplication).Assembly);
                _main = Task.Factory.StartNew(() => AndroidHost.Main(deepLink == null ? new string[0] : new[] { deepLink }), TaskCreationOptions.LongRunning);
                WaitHandle.WaitAny(new[] { _input.Reading.WaitHandle, ((IAsyncResult)_main).AsyncWaitHandle });
                Assembly.SetEntryAssembly(entry);
                if (_main.IsCompleted)
                    _main.GetAwaiter().GetResult();
                Host = AndroidHost.Current;
                Host.Idle();
            }
            catch
            {
                if (_stdin != null)
                    Console.SetIn(_stdin);
                Gate.Release();
                throw;
            }
        }

        /// <summary>Starts the program through its entry point; <see cref="Input"/> gives it lines on standard input, and the end leaves it (<see cref="ExitCode"/>).</summary>
        public static TestApp StartThroughMain(string deepLink) => new TestApp(deepLink);

        /// <summary>A line on the program's standard input (started by <see cref="StartThroughMain"/>).</summary>
        public void Input(string line) => _input.Lines.Add(line);

        /// <summary>The exit code of the program's Main, once its input has ended and it has left.</summary>
        public int? ExitCode { get; private set; }

        /// <summary>
        /// Starts the program. What the start-up login and the services it makes read at once must be in place before
        /// the start: dynamicConfig gives the values the program's dynamic config holds from the start (as the config
        /// the server pushed before); beforeStart registers the test's own instances over the program's (the container
        /// takes the last registration), as the device's state before the app starts.
        /// </summary>
        public static TestApp Start(string deepLink = null, IDictionary<string, object> dynamicConfig = null, Action<ContainerBuilder> beforeStart = null) =>
            new TestApp(deepLink, dynamicConfig, beforeStart);

        private sealed class BeforeStartModule : IModuleBootstrapper
        {
            private readonly IDictionary<string, object> _dynamicConfig;
            private readonly Action<ContainerBuilder> _beforeStart;

            public BeforeStartModule(IDictionary<string, object> dynamicConfig, Action<ContainerBuilder> beforeStart)
            {
                _dynamicConfig = dynamicConfig;
                _beforeStart = beforeStart;
            }

            public void Register(ContainerBuilder builder)
            {
                if (_dynamicConfig != null)
                    builder.Register(c =>
                        {
                            var store = new DynamicConfigStore();
                            foreach (var value in _dynamicConfig)
                                store.Set(value.Key, value.Value);
                            return store;
                        })
                        .As<IDynamicConfig>().AsSelf().SingleInstance();
                _beforeStart?.Invoke(builder);
            }
        }

        /// <summary>
        /// A test that gives the program its own content folder (GAME_SETTING_content_root) gets the program's shipped
        /// content in it too (its blank scenes), without overwriting the test's own files.
        /// </summary>
        private static void CopyProgramContent()
        {
            var root = Environment.GetEnvironmentVariable("GAME_SETTING_content_root");
            var shipped = System.IO.Path.Combine(AppContext.BaseDirectory, "Content");
            if (string.IsNullOrEmpty(root) || !System.IO.Directory.Exists(shipped)
                || System.IO.Path.GetFullPath(root).TrimEnd('/', '\\') == System.IO.Path.GetFullPath(shipped).TrimEnd('/', '\\'))
                return;
            foreach (var file in System.IO.Directory.GetFiles(shipped, "*", System.IO.SearchOption.AllDirectories))
            {
                var target = System.IO.Path.Combine(root, System.IO.Path.GetRelativePath(shipped, file));
                if (System.IO.File.Exists(target))
                    continue;
                System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(target));
                System.IO.File.Copy(file, target);
            }
        }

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
                if (_main == null)
                    Host.Leave();
                else
                {
                    // The end of standard input: Main leaves the app and returns its exit code.
                    _input.Lines.CompleteAdding();
                    ExitCode = _main.GetAwaiter().GetResult();
                }
            }
            finally
            {
                if (_stdin != null)
                    Console.SetIn(_stdin);
                Gate.Release();
            }
        }
    }

    /// <summary>Standard input that the test writes line by line; a read waits for the next line, or gives null once the input has ended.</summary>
    internal sealed class ConsoleInput : TextReader
    {
        public readonly BlockingCollection<string> Lines = new BlockingCollection<string>();
        public readonly ManualResetEventSlim Reading = new ManualResetEventSlim();

        public override string ReadLine()
        {
            Reading.Set();
            return Lines.TryTake(out var line, Timeout.Infinite) ? line : null;
        }
    }

    [CollectionDefinition("App", DisableParallelization = true)]
    public class AppCollection
    {
    }
}
