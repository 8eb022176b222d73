// Stand-in for the Monosyne engine's game base class, state, events and render context. The engine calls
// Launch once after CreateGame, then renders a frame on each tick while the activity is resumed; each frame first
// pulses the frame pulse (the game clock's time since the previous frame, scaled by the game's time scale). The engine pauses the game (Paused) when
// the activity pauses and resumes it when the activity resumes.
using System;
using Monosyne.Platform;

namespace Monosyne
{
    public enum GameState
    {
        Created,
        Running,
        Paused,
        Destroyed
    }

    public abstract class Game : IDisposable
    {
        private readonly Graphics.RenderContext _renderContext = new Graphics.RenderContext();
        private readonly FramePulse _framePulse = new FramePulse();
        private readonly System.Diagnostics.Stopwatch _frameClock = new System.Diagnostics.Stopwatch();

        protected Game(IPlatform platform)
        {
            Platform = platform;
        }

        public IPlatform Platform { get; }

        public IGameView GameView => Platform.GameView;

        /// <summary>The game thread (the platform's).</summary>
        public Threading.IThreadEnvironment GameThreadEnvironment => Platform.GameThreadEnvironment;

        public virtual GameState GameState { get; protected set; } = GameState.Created;

        public Graphics.RenderContext RenderContext => _renderContext;

        public Graphics.RenderSupport RenderSupport { get; } = new Graphics.RenderSupport();

        /// <summary>The game's sound output (the platform's audio device).</summary>
        public Audio.AudioSupport AudioSupport => _audioSupport ?? (_audioSupport = new Audio.AudioSupport(Platform?.AudioDevice));

        private Audio.AudioSupport _audioSupport;

        /// <summary>The area the current frame draws on: the game view's display mode, from the origin.</summary>
        public RectangleF GetCurrentProjection()
        {
            var mode = GameView?.CurrentDisplayMode;
            return mode == null ? default(RectangleF) : new RectangleF(0, 0, mode.Width, mode.Height);
        }

        /// <summary>Raised once a frame, before the frame renders, with the milliseconds since the previous one.</summary>
        public IFramePulse FramePulse => _framePulse;

        public GameTime GameTime { get; } = new GameTime();

        /// <summary>The time the game has run.</summary>
        public System.TimeSpan TotalTime => System.TimeSpan.FromMilliseconds(GameTime.TotalMilliseconds);

        /// <summary>How fast game time runs against the clock (1: as the clock); each frame's time is scaled by it.</summary>
        public float TimeScale { get; set; } = 1f;

        /// <summary>The game's random numbers.</summary>
        public Random Random { get; } = new Random();

        /// <summary>The providers of the game's media (resources read from streams).</summary>
        public Media.MediaProviders MediaProviders { get; } = new Media.MediaProviders();

        /// <summary>The pass of the next frame: work switched to it runs on the game thread when the next frame starts.</summary>
        /// <summary>Runs the work on the game thread at the next frame (as the ExecuteOnNextFrame extension).</summary>
        public void ExecuteOnNextFrame(System.Action work) => NextFrameActionPass.Enqueue(work);

        public ActionCollectionPass NextFrameActionPass => _nextFrameActionPass ?? (_nextFrameActionPass = new ActionCollectionPass(_framePulse));

        private ActionCollectionPass _nextFrameActionPass;

        /// <summary>Called by the engine once the game exists and its view is ready.</summary>
        public void Launch()
        {
            GameState = GameState.Running;
            OnLaunched();
        }

        protected virtual void OnLaunched() { }

        /// <summary>Raised when the engine pauses the running game (the activity goes to the background).</summary>
        public event Action Paused;

        /// <summary>The engine pauses a running game when its activity pauses.</summary>
        public void Pause()
        {
            if (GameState != GameState.Running)
                return;
            GameState = GameState.Paused;
            Paused?.Invoke();
        }

        /// <summary>Raised when the engine resumes a paused game (the activity comes back to the foreground).</summary>
        public event Action Resumed;

        /// <summary>The engine resumes a paused game when its activity resumes.</summary>
        public void Resume()
        {
            if (GameState != GameState.Paused)
                return;
            GameState = GameState.Running;
            Resumed?.Invoke();
        }

        /// <summary>One frame: the engine renders the game's scene.</summary>
        public void RenderFrame()
        {
            _renderContext.FrameNumber++;
            var frameTimeMs = (_frameClock.IsRunning ? (float)_frameClock.Elapsed.TotalMilliseconds : 0f) * TimeScale;
            _frameClock.Restart();
            GameTime.Advance(frameTimeMs);
            _framePulse.Pulse(frameTimeMs);
            OnRenderFrame(_renderContext);
        }

        /// <summary>An input or system event translated for the game.</summary>
        public void Translate(Events.Event e) => OnTranslated(e);

        protected virtual void OnRenderFrame(Graphics.RenderContext renderSupport) { }

        protected virtual void OnTranslated(Events.Event e) { }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            GameState = GameState.Destroyed;
        }
    }
}

namespace Monosyne.Graphics
{
    public class RenderContext
    {
        public long FrameNumber { get; internal set; }

        public BatchStateManager BatchStateManager { get; } = new BatchStateManager();

        public QuadBatch QuadBatch { get; } = new QuadBatch();

        /// <summary>The batch of quads drawn from vertices (lines).</summary>
        public QuadBatch VertexBasedQuadBatch { get; } = new QuadBatch();

        public DeviceContext DeviceContext { get; } = new DeviceContext();
    }
}

namespace Monosyne.Events
{
    public class Event
    {
        public Event(string name)
        {
            Name = name;
        }

        /// <summary>An event named after its type (a touch event).</summary>
        protected Event()
        {
            Name = GetType().Name;
        }

        public string Name { get; }

        /// <summary>A node that takes the event keeps it from the nodes below it.</summary>
        public bool IsAccepted { get; private set; }

        public void Accept()
        {
            IsAccepted = true;
        }

        /// <summary>Lets the event on to the nodes below (undoes Accept).</summary>
        public void Ignore()
        {
            IsAccepted = false;
        }

        /// <summary>The node that captured the event (its later moves go to it alone).</summary>
        public object CapturedBy { get; private set; }

        /// <summary>The node takes the event and the moves that follow it (a drag or scroll it handles itself).</summary>
        public void Capture(object node)
        {
            CapturedBy = node;
            Accept();
        }
    }
}
