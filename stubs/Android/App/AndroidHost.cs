// Stand-in for the Android OS host: the process entry point that plays Android's part. It creates the app's
// Application subclass ([Application]) and its launcher Activity ([Activity(MainLauncher = true)]), drives
// their lifecycle on the main looper, delivers the launch deep link and later links as VIEW intents, and
// takes the app through OnPause, OnStop and OnDestroy when the player leaves (or the activity finishes). It keeps
// the activities the app starts. On the console, standard input carries the player's touches on the screen, the back
// button, typing on the device's keyboard, switching apps, a look at the screen, and deep links (HandleLine).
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
        /// One line of the console, as the player's hand on the device: "tap &lt;node id&gt;" touches the visible, enabled
        /// widget of that id on top (the last drawn; a node that is no widget is touched through the widget holding it), and
        /// "tap &lt;ancestor id&gt;/&lt;node id&gt;" the one under a node of the ancestor's id; "type &lt;text&gt;" types
        /// into the text field that has the focus (or the one last tapped); "back" presses the back button; "background"
        /// and "foreground" switch to another app and back; "screen" prints what is shown; any other line is a deep link.
        /// False once the activity has finished (the system then destroys it, and the app leaves).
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
            else if (line.StartsWith("type ", StringComparison.Ordinal))
            {
                if (!Run(() => Type(line.Substring(5))))
                    output.WriteLine("No text field has the focus");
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

        /// <summary>The widget last tapped (a text field keeps the focus after its keyboard closes).</summary>
        private WidgetNode _lastTapped;

        /// <summary>
        /// Taps the visible, enabled widget of that id on top (the last drawn), as a finger does: a node that is no widget
        /// is touched through the widget holding it. "a/b" takes the one under a node of id a (the ids before the last are
        /// its ancestors', outermost first).
        /// </summary>
        private bool Tap(string path)
        {
            var ids = path.Split('/');
            bool Under(AbstractNode node)
            {
                var i = ids.Length - 2;
                for (var parent = node.Parent; parent != null && i >= 0; parent = parent.Parent)
                    if (parent.Id == ids[i])
                        i--;
                return i < 0;
            }
            WidgetNode Holder(AbstractNode node)
            {
                while (node != null && !(node is WidgetNode))
                    node = node.Parent;
                return node as WidgetNode;
            }
            var root = RootCanvas();
            var target = root == null ? null : Monosyne.Platform.Android.AndroidActivity.TopDown(root)
                .Where(node => node.Id == ids[ids.Length - 1] && Under(node)).Select(Holder)
                .FirstOrDefault(widget => widget != null && !widget.Disabled && widget.AcceptTouch && widget.Active);
            target?.Tap();
            if (target != null)
                _lastTapped = target;
            return target != null;
        }

        /// <summary>Types on the device's keyboard: into the text field whose keyboard is open, else the one last tapped
        /// (its keyboard opens again, as the field has the focus). False when neither is.</summary>
        private bool Type(string text)
        {
            var keyboard = (Activity as Monosyne.Platform.Android.AndroidActivity)?.Game?.Platform.SoftInput as Monosyne.Input.SoftInput;
            if (keyboard == null)
                return false;
            if (!keyboard.IsOpened && _lastTapped is Monosyne.Input.TextLineEditorNode editor && !editor.IsDisposed)
                editor.ShowKeyboard();
            if (!keyboard.IsOpened)
                return false;
            keyboard.Type(text);
            return true;
        }

        /// <summary>The game's root canvas (the game's RootCanvas), once the engine's activity has made the game.</summary>
        private ContainerNode RootCanvas() => (Activity as Monosyne.Platform.Android.AndroidActivity)?.RootCanvas;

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
