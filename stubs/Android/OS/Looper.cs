// Stand-in for Android.OS.Looper and Handler: one message queue, run on the thread that calls Loop(), with delayed posts.
using System;
using System.Collections.Generic;
using System.Threading;

namespace Android.OS
{
    public partial class Looper : SynchronizationContext
    {
        private readonly object _lock = new object();
        private readonly List<Tuple<DateTime, long, Action>> _queue = new List<Tuple<DateTime, long, Action>>();
        private long _sequence;
        private bool _quit;

        public static Looper MainLooper { get; private set; }

        public Thread Thread { get; private set; }

        public static Looper PrepareMainLooper()
        {
            // Each call replaces MainLooper and returns it, while Android throws
            // IllegalStateException when the main looper is already prepared.
            MainLooper = new Looper();
            return MainLooper;
        }

        public void Post(Action action, long delayMillis = 0)
        {
            lock (_lock)
            {
                _queue.Add(Tuple.Create(DateTime.UtcNow.AddMilliseconds(delayMillis), _sequence++, action));
                Monitor.PulseAll(_lock);
            }
        }

        public bool Remove(Action action)
        {
            lock (_lock)
                return _queue.RemoveAll(item => item.Item3 == action) > 0;
        }

        public override void Post(SendOrPostCallback d, object state) => Post(() => d(state));

        public override void Send(SendOrPostCallback d, object state)
        {
            if (Thread.CurrentThread == Thread)
            {
                d(state);
                return;
            }
            using (var done = new ManualResetEventSlim())
            {
                Exception error = null;
                Post(() =>
                {
                    try { d(state); }
                    catch (Exception e) { error = e; }
                    finally { done.Set(); }
                });
                done.Wait();
                if (error != null)
                    System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(error).Throw();
            }
        }

        public void Quit()
        {
            lock (_lock)
            {
                _quit = true;
                Monitor.PulseAll(_lock);
            }
        }

        /// <summary>Runs queued messages on the calling thread until Quit.</summary>
        public void Loop()
        {
            Thread = Thread.CurrentThread;
            SetSynchronizationContext(this);
            while (true)
            {
                Action next = null;
                lock (_lock)
                {
                    while (next == null)
                    {
                        if (_quit)
                            return;
                        var now = DateTime.UtcNow;
                        Tuple<DateTime, long, Action> first = null;
                        foreach (var item in _queue)
                            if (first == null || item.Item1 < first.Item1 || (item.Item1 == first.Item1 && item.Item2 < first.Item2))
                                first = item;
                        if (first != null && first.Item1 <= now)
                        {
                            _queue.Remove(first);
                            next = first.Item3;
                        }
                        else
                        {
                            Monitor.Wait(_lock, first == null ? Timeout.Infinite : (int)Math.Max(1, (first.Item1 - now).TotalMilliseconds));
                        }
                    }
                }
                next();
            }
        }
    }

    public partial class Handler : Java.Lang.Object
    {
        private readonly Looper _looper;
        private readonly Dictionary<Java.Lang.Runnable, Action> _posted = new Dictionary<Java.Lang.Runnable, Action>();

        /// <summary>
        /// Uses the main looper, not the calling thread's looper as Android's parameterless Handler
        /// does.
        /// </summary>
        public Handler() : this(Looper.MainLooper) { }

        public Handler(Looper looper)
        {
            _looper = looper;
        }

        public bool Post(Action action)
        {
            _looper.Post(action);
            // Always true here; Android returns false when the looper is quitting.
            return true;
        }

        public bool PostDelayed(Java.Lang.Runnable runnable, long delayMillis)
        {
            Action action = null;
            action = () =>
            {
                lock (_posted)
                    _posted.Remove(runnable);
                runnable.Run();
            };
            // Posting the same runnable again keeps only its newest action, so RemoveCallbacks
            // cancels only that one, where Android removes every pending post of the runnable.
            lock (_posted)
                _posted[runnable] = action;
            _looper.Post(action, delayMillis);
            return true;
        }

        public void RemoveCallbacks(Java.Lang.Runnable runnable)
        {
            Action action;
            lock (_posted)
            {
                if (!_posted.TryGetValue(runnable, out action))
                    return;
                _posted.Remove(runnable);
            }
            _looper.Remove(action);
        }
    }
}
