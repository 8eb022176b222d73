// Stand-in for the Monosyne engine's action collection pass: work switched to it (SwitchContext.To(pass)) runs on the
// game thread when the next frame starts, in the order it came; `await pass` does the same.
using System;
using System.Collections.Generic;

namespace Monosyne
{
    public class ActionCollectionPass
    {
        private readonly IFramePulse _framePulse;
        private readonly Queue<Action> _queued = new Queue<Action>();
        private bool _subscribed;

        public ActionCollectionPass(IFramePulse framePulse)
        {
            _framePulse = framePulse;
        }

        public Monosyne.Threading.SwitchContext.PassAwaitable GetAwaiter() => new Monosyne.Threading.SwitchContext.PassAwaitable(this);

        /// <summary>As Enqueue.</summary>
        public void Add(Action work) => Enqueue(work);

        public void Enqueue(Action work)
        {
            lock (_queued)
            {
                _queued.Enqueue(work);
                if (_subscribed)
                    return;
                _subscribed = true;
            }
            _framePulse.FramePulsate += OnFrame;
        }

        private void OnFrame(float frameTimeMs)
        {
            List<Action> due;
            lock (_queued)
            {
                due = new List<Action>(_queued);
                _queued.Clear();
                _subscribed = false;
            }
            _framePulse.FramePulsate -= OnFrame;
            foreach (var work in due)
                work();
        }
    }
}
