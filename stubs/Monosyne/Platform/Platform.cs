// Stand-in for the Monosyne engine platform: the game view, the soft keyboard and the main and game thread environments.
// On this host the game thread is the main looper's thread; game-thread work is queued to the GL view
// context, which the engine processes once a frame.
using System;
using System.Threading;
using System.Threading.Tasks;
using Core.Threading;

namespace Monosyne.Platform
{
    public interface IGameView
    {
        bool Fullscreen { get; set; }
        DisplayMode CurrentDisplayMode { get; }

        /// <summary>The size the game's view is laid out for (the screen's).</summary>
        DisplayMode TargetView { get; }

        /// <summary>Whether the screen is kept from dimming and locking.</summary>
        bool KeepScreenOn { get; set; }
    }

    public class DisplayMode
    {
        public DisplayMode(int width, int height)
        {
            Width = width;
            Height = height;
        }

        public int Width { get; }
        public int Height { get; }
    }

    public interface IPlatform
    {
        Monosyne.Threading.IThreadEnvironment MainThreadEnvironment { get; }
        Monosyne.Threading.IThreadEnvironment GameThreadEnvironment { get; }

        /// <summary>Where scenes are loaded off the game thread (a background thread's scheduler).</summary>
        Monosyne.Threading.IThreadEnvironment LoadingThreadEnvironment { get; }
        IGameView GameView { get; }
        Audio.AudioDevice AudioDevice { get; }

        /// <summary>The device's on-screen keyboard.</summary>
        Input.ISoftInput SoftInput { get; }

        /// <summary>The device's clipboard.</summary>
        Input.IClipBoard ClipBoard { get; }

        /// <summary>The device's vibration motor.</summary>
        Device.IVibrationDevice VibrationDevice { get; }

        /// <summary>The device's screen, as touches reach it.</summary>
        Input.TouchPanel TouchPanel { get; }

        /// <summary>The device's hardware keyboard, as its keys reach the game.</summary>
        Input.Keyboard Keyboard { get; }
        /// <summary>The app's files (its bundled assets).</summary>
        Storage.FileSystem FileSystem { get; }
    }

    /// <summary>The game's view; this host's screen is 1080x1920.</summary>
    public class GameView : IGameView
    {
        public bool Fullscreen { get; set; }
        public DisplayMode CurrentDisplayMode { get; } = new DisplayMode(1080, 1920);
        public DisplayMode TargetView => CurrentDisplayMode;
        public bool KeepScreenOn { get; set; }
    }

    public class ThreadEnvironment : Monosyne.Threading.IThreadEnvironment
    {
        private Thread _thread;
        private TaskScheduler _scheduler;

        public ThreadEnvironment(SynchronizationContext context = null)
        {
            SynchronizationContext = context;
        }

        public SynchronizationContext SynchronizationContext { get; private set; }

        public TaskScheduler TaskScheduler
        {
            get
            {
                if (_scheduler == null && SynchronizationContext != null)
                {
                    var previous = SynchronizationContext.Current;
                    SynchronizationContext.SetSynchronizationContext(SynchronizationContext);
                    try { _scheduler = TaskScheduler.FromCurrentSynchronizationContext(); }
                    finally { SynchronizationContext.SetSynchronizationContext(previous); }
                }
                return _scheduler ?? TaskScheduler.Default;
            }
        }

        public bool IsCurrentThread => _thread == Thread.CurrentThread;

        /// <summary>Binds the environment to the calling thread and its synchronization context.</summary>
        public void AssignThread()
        {
            _thread = Thread.CurrentThread;
            SynchronizationContext = SynchronizationContext.Current ?? SynchronizationContext;
            _scheduler = null;
        }

        internal void Assign(SynchronizationContext context, Thread thread)
        {
            SynchronizationContext = context;
            _thread = thread;
            _scheduler = null;
        }

        public void Post(Action action)
        {
            if (SynchronizationContext == null)
                throw new InvalidOperationException("The thread environment has no thread assigned yet.");
            SynchronizationContext.Post(_ => action(), null);
        }
    }
}
