// Stand-in for the Monosyne engine's Android activity: on create it builds the platform and asks the
// subclass for the GL view context; once the view is up (after onCreate) it asks for the game and launches
// it; while resumed it renders a frame every FrameIntervalMs on the main looper (the GL thread of a
// device), processing queued game work first. Pausing the activity pauses the game; resuming it resumes the game.
// The back key goes to the game first: the popup or screen shown on top takes it (BackButton, as the framework's popups
// take it); then the game's own navigation (OnBackNotTaken); the activity finishes only when neither takes it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Android.App;
using Android.Content;
using Android.OS;
using Core.Events;
using Monosyne.Threading;

namespace Monosyne.Platform.Android
{
    public class AndroidPlatformOptions
    {
        public int FrameIntervalMs { get; set; } = 16;
    }

    public class AndroidPlatform : IPlatform
    {
        public AndroidPlatform(AndroidPlatformOptions options)
        {
            Options = options;
        }

        public AndroidPlatformOptions Options { get; }
        public ThreadEnvironment MainThread { get; } = new ThreadEnvironment();
        public ThreadEnvironment GameThread { get; } = new ThreadEnvironment();
        public IThreadEnvironment MainThreadEnvironment => MainThread;
        public IThreadEnvironment GameThreadEnvironment => GameThread;
        public IThreadEnvironment LoadingThreadEnvironment { get; } = new ThreadEnvironment();
        public IGameView GameView { get; } = new GameView();
        public Audio.AudioDevice AudioDevice { get; } = new Audio.AudioDevice();
        public Input.ISoftInput SoftInput { get; } = new Input.SoftInput();

        public Input.IClipBoard ClipBoard { get; } = new Input.ClipBoard();

        public Device.IVibrationDevice VibrationDevice { get; } = new Device.VibrationDevice();

        public Input.TouchPanel TouchPanel { get; } = new Input.TouchPanel();

        public Input.Keyboard Keyboard { get; } = new Input.Keyboard();
        public Storage.FileSystem FileSystem { get; } = new Storage.FileSystem(System.IO.Path.Combine(AppContext.BaseDirectory, "assets"));
    }

    public abstract class AndroidActivity : Activity
    {
        private ThreadSyncContext _glViewContext;
        private Game _game;
        private Handler _handler;
        private Java.Lang.Runnable _frame;
        private bool _resumed;

        public IPlatform Platform => AndroidPlatform;

        /// <summary>The game the activity made once its view was up (null before).</summary>
        public Game Game => _game;

        protected AndroidPlatform AndroidPlatform { get; private set; }

        /// <summary>The game's root canvas (the game's RootCanvas), once the game is made.</summary>
        public Scene.V3.ContainerNode RootCanvas => _game?.GetType().GetProperty("RootCanvas")?.GetValue(_game) as Scene.V3.ContainerNode;

        /// <summary>The shown nodes under a node, the last drawn (on top) first: a node's children, last first, before it.</summary>
        public static IEnumerable<Scene.V3.AbstractNode> TopDown(Scene.V3.AbstractNode node)
        {
            if (!node.Visible)
                return Enumerable.Empty<Scene.V3.AbstractNode>();
            var children = (node as Scene.V3.ContainerNode)?.Children.Reverse().SelectMany(TopDown) ?? Enumerable.Empty<Scene.V3.AbstractNode>();
            return children.Append(node);
        }

        public override void OnBackPressed()
        {
            var root = RootCanvas;
            // A popup that is only a part of another's view (one the other's view holds) is no taker: the one holding it is.
            var taker = root == null ? null : TopDown(root).FirstOrDefault(n => TakesBack(n) && !Ancestors(n).Any(TakesBack));
            if (taker != null)
                taker.GetType().GetMethod("BackButton", Type.EmptyTypes).Invoke(taker, null);
            else if (!OnBackNotTaken())
                base.OnBackPressed();
        }

        private static bool TakesBack(Scene.V3.AbstractNode node) => node.GetType().GetMethod("BackButton", Type.EmptyTypes) != null;

        private static IEnumerable<Scene.V3.AbstractNode> Ancestors(Scene.V3.AbstractNode node)
        {
            for (var parent = node.Parent; parent != null; parent = parent.Parent)
                yield return parent;
        }

        /// <summary>The back key that nothing shown takes, given to the game's own navigation; true when it takes it.</summary>
        protected virtual bool OnBackNotTaken() => false;

        public abstract Game CreateGame(IPlatform platform);

        public virtual AndroidPlatformOptions CreatePlatformOptions() => new AndroidPlatformOptions();

        protected virtual ThreadSyncContext CreateGlViewContext() => new ThreadSyncContext();

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            AndroidPlatform = new AndroidPlatform(CreatePlatformOptions());
            _handler = new Handler();
            _glViewContext = CreateGlViewContext();
            AndroidPlatform.GameThread.Assign(_glViewContext, Thread.CurrentThread);
            // The GL view starts after onCreate returns; the game is created and launched then.
            _handler.Post(() =>
            {
                _game = CreateGame(Platform);
                _game.Launch();
            });
        }

        protected override void OnResume()
        {
            base.OnResume();
            _resumed = true;
            _game?.Resume();
            if (_frame == null)
                ScheduleFrame();
        }

        protected override void OnPause()
        {
            _resumed = false;
            _game?.Pause();
            if (_frame != null)
                _handler.RemoveCallbacks(_frame);
            _frame = null;
            base.OnPause();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            _game?.Dispose();
        }

        /// <summary>Queued game work, then the frame; an exception escaping either ends the process.</summary>
        private void ScheduleFrame()
        {
            _handler.PostDelayed(_frame = new Java.Lang.Runnable(() =>
            {
                _frame = null;
                if (!_resumed)
                    return;
                if (_game != null && _game.GameState != GameState.Destroyed)
                {
                    _glViewContext.Process();
                    _game.RenderFrame();
                }
                ScheduleFrame();
            }), AndroidPlatform.Options.FrameIntervalMs);
        }
    }

    /// <summary>The activity's lifecycle as engine events.</summary>
    public class AndroidEventAggregator : IDisposable
    {
        public EventSource<Tuple<Activity, Bundle>> OnCreate { get; } = new EventSource<Tuple<Activity, Bundle>>();
        public EventSource OnStart { get; } = new EventSource();
        public EventSource OnResume { get; } = new EventSource();
        public EventSource OnPause { get; } = new EventSource();
        public EventSource OnStop { get; } = new EventSource();
        public EventSource OnDestroy { get; } = new EventSource();
        public EventSource<Intent> OnNewIntent { get; } = new EventSource<Intent>();

        public void Dispose()
        {
            OnCreate.Dispose();
            OnStart.Dispose();
            OnResume.Dispose();
            OnPause.Dispose();
            OnStop.Dispose();
            OnDestroy.Dispose();
            OnNewIntent.Dispose();
        }
    }

    /// <summary>Leaves the app by finishing its activity.</summary>
    public class AndroidApplicationExit : SF.Common.IApplicationExit
    {
        private readonly Activity _activity;

        public AndroidApplicationExit(Activity activity)
        {
            _activity = activity;
        }

        public void Exit() => _activity.Finish();
    }
}
