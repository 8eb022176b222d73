// Stand-in for the Android OS host: the process entry point that plays Android's part. It creates the app's
// Application subclass ([Application]) and its launcher Activity ([Activity(MainLauncher = true)]), drives
// their lifecycle on the main looper, delivers the launch deep link and later links as VIEW intents, and
// takes the app through OnPause, OnStop and OnDestroy when the player leaves (or the activity finishes). It keeps
// the activities the app starts. On the console, standard input carries the player's touches on the screen, the back
// button, switching apps, a look at the screen, and deep links (HandleLine).
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Android.Content;
using Android.OS;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;

namespace Android.App
{
    public sealed class AndroidHost
    {
        private readonly Thread _mainThread;
        private readonly ManualResetEventSlim _looperReady = new ManualResetEventSlim();
        private readonly System.Collections.Generic.List<Intent> _startedActivities = new System.Collections.Generic.List<Intent>();
        private bool _inBackground;

        public static AndroidHost Current { get; private set; }

        public Looper MainLooper { get; private set; }
        public Application Application { get; private set; }
        public Activity Activity { get; private set; }

        private AndroidHost()
        {
            _mainThread = new Thread(() =>
            {
                MainLooper = Looper.PrepareMainLooper();
                _looperReady.Set();
                MainLooper.Loop();
            }) { Name = "main", IsBackground = true };
            _mainThread.Start();
            _looperReady.Wait();
        }

        public static int Main(string[] args)
        {
            var host = Launch(args.Length > 0 ? args[0] : null);
            string line;
            while ((line = Console.In.ReadLine()) != null && host.HandleLine(line, Console.Out))
            {
            }
            host.Leave();
            return 0;
        }

        /// <summary>
        /// One line of the console, as the player's hand on the device: "tap &lt;node id&gt;" touches the first visible,
        /// enabled widget of that id on the screen; "back" presses the back button; "background" and "foreground"
        /// switch to another app and back; "screen" prints what is shown; any other line is a deep link. False once
        /// the activity has finished (the system then destroys it, and the app leaves).
        /// </summary>
        public bool HandleLine(string line, TextWriter output)
        {
            line = line.Trim();
            if (line == "screen")
                output.Write(Run(() => Screen()));
            else if (line.StartsWith("tap ", StringComparison.Ordinal))
            {
                var id = line.Substring(4).Trim();
                if (!Run(() => Tap(id)))
                    output.WriteLine($"Nothing shown holds a visible, enabled widget \"{id}\"");
            }
            else if (line == "back")
                Run(() => Activity.OnBackPressed());
            else if (line == "background" || line == "foreground")
            {
                if (_inBackground == (line == "background"))
                    output.WriteLine($"The app is already in the {line}");
                else if (line == "background")
                    MoveToBackground();
                else
                    BringToForeground();
            }
            else if (line.Length > 0)
                OpenLink(line);
            return !Activity.IsFinishing;
        }

        /// <summary>What the game shows: its root canvas and what lies on it, one node a line, indented by depth.</summary>
        private string Screen()
        {
            var text = new System.Text.StringBuilder();
            void Print(AbstractNode node, int depth)
            {
                text.Append(' ', depth * 2).Append(node.Id ?? "-").Append(' ').Append(node.GetType().Name)
                    .Append(node.Visible ? " visible" : " hidden");
                if (node is AbstractTextRendererNode textNode)
                    text.Append(" \"").Append(textNode.TextRenderer.Text).Append('"');
                text.AppendLine();
                if (node is ContainerNode container)
                    foreach (var child in container.Children)
                        Print(child, depth + 1);
            }
            var root = RootCanvas();
            if (root == null)
                text.AppendLine("Nothing is shown yet");
            else
                Print(root, 0);
            return text.ToString();
        }

        /// <summary>Taps the first visible, enabled widget of that id on the screen (depth first), as the tests do.</summary>
        private bool Tap(string id)
        {
            WidgetNode Find(AbstractNode node)
            {
                if (!node.Visible)
                    return null;
                if (node is WidgetNode widget && widget.Id == id && !widget.Disabled && widget.AcceptTouch && widget.Active)
                    return widget;
                return (node as ContainerNode)?.Children.Select(Find).FirstOrDefault(found => found != null);
            }
            var root = RootCanvas();
            var target = root == null ? null : Find(root);
            target?.Tap();
            return target != null;
        }

        /// <summary>The game's root canvas (the game's RootCanvas), once the engine's activity has made the game.</summary>
        private ContainerNode RootCanvas()
        {
            var game = (Activity as Monosyne.Platform.Android.AndroidActivity)?.Game;
            return game?.GetType().GetProperty("RootCanvas")?.GetValue(game) as ContainerNode;
        }

        /// <summary>
        /// Starts the app as the launcher does; a deep link is the launch intent's data. An instrumentation callback, when
        /// given, runs once the Application's OnCreate has run and before the launcher activity is made.
        /// </summary>
        public static AndroidHost Launch(string deepLink = null, Assembly appAssembly = null, Action<Application> onApplicationCreated = null)
        {
            appAssembly = appAssembly ?? Assembly.GetEntryAssembly();
            var types = appAssembly.GetTypes();
            var applicationType = types.Single(t => t.GetCustomAttribute<ApplicationAttribute>() != null);
            var activityType = types.Single(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);

            // Each app gets its own data folder as its home; .NET's personal folder is its Documents.
            var dataFolder = Path.Combine(Path.GetTempPath(), "android-host", "data", applicationType.Namespace ?? "app");
            Directory.CreateDirectory(Path.Combine(dataFolder, "Documents"));
            System.Environment.SetEnvironmentVariable("HOME", dataFolder);

            var host = new AndroidHost();
            Current = host;
            host.Run(() =>
            {
                host.Application = (Application)Activator.CreateInstance(applicationType, IntPtr.Zero, Android.Runtime.JniHandleOwnership.DoNotTransfer);
                host.Application.OnCreate();
                onApplicationCreated?.Invoke(host.Application);

                var intent = deepLink == null
                    ? new Intent(Intent.ActionMain).AddCategory(Intent.CategoryLauncher)
                    : new Intent(Intent.ActionView, Android.Net.Uri.Parse(deepLink)).AddCategory(Intent.CategoryBrowsable);
                host.Activity = (Activity)Activator.CreateInstance(activityType);
                host.Activity.Application = host.Application;
                host.Activity.Intent = intent;
                host.Activity.PerformCreate(null);
                host.Activity.PerformStart();
                host.Activity.PerformResume();
            });
            return host;
        }

        /// <summary>A link opened while the app runs arrives as a new VIEW intent.</summary>
        public void OpenLink(string link) => DeliverIntent(new Intent(Intent.ActionView, Android.Net.Uri.Parse(link)).AddCategory(Intent.CategoryBrowsable));

        public void DeliverIntent(Intent intent) => Run(() => Activity.PerformNewIntent(intent));

        /// <summary>The player switches to another app (the activity is paused and stopped).</summary>
        public void MoveToBackground() => Run(() =>
        {
            _inBackground = true;
            Activity.PerformPause();
            Activity.PerformSaveInstanceState(new Bundle());
            Activity.PerformStop();
        });

        /// <summary>The player comes back to the app.</summary>
        public void BringToForeground() => Run(() =>
        {
            _inBackground = false;
            Activity.PerformStart();
            Activity.PerformResume();
        });

        /// <summary>The player leaves the app: OnPause, OnStop (unless it is in the background already), OnDestroy, then the process ends.</summary>
        public void Leave()
        {
            Run(() =>
            {
                if (!_inBackground)
                {
                    Activity.PerformPause();
                    Activity.PerformStop();
                }
                Activity.PerformDestroy();
                // The process ends with the activity: no message queued on the main thread (a continuation of work the
                // app started) runs after OnDestroy on the app's disposed objects.
                MainLooper.Quit();
            });
            _mainThread.Join();
            if (Current == this)
                Current = null;
        }

        /// <summary>The activities the app started (a page it opened is a VIEW intent with the page's address), in order.</summary>
        public System.Collections.Generic.IReadOnlyList<Intent> StartedActivities
        {
            get
            {
                lock (_startedActivities)
                    return _startedActivities.ToList();
            }
        }

        /// <summary>Other apps are not installed here: an intent for another package finds no activity.</summary>
        public void StartActivity(Intent intent)
        {
            if (intent.Package != null && intent.Package != Application?.PackageName)
                throw new ActivityNotFoundException($"No Activity found to handle {intent}");
            Android.Util.Log.Info("ActivityManager", $"START {intent}");
            lock (_startedActivities)
                _startedActivities.Add(intent);
        }

        /// <summary>Runs an action on the main thread and waits for it, as the system does.</summary>
        public void Run(Action action) => MainLooper.Send(_ => action(), null);

        public T Run<T>(Func<T> func)
        {
            T result = default(T);
            Run(() => { result = func(); });
            return result;
        }

        /// <summary>Waits until every message already due on the main thread has run.</summary>
        public void Idle(int delayMillis = 0)
        {
            if (delayMillis > 0)
                Thread.Sleep(delayMillis);
            Run(() => { });
        }
    }
}
