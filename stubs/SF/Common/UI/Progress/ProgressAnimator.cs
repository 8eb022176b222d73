// Stand-in for the framework's progress animator (SF.Common.UI.Progress.ProgressAnimator): on each frame of its frame
// pulse it moves the value evenly from the start to the end within the duration and hands the value on; the last
// step hands the end value.
using System;
using Monosyne;

namespace SF.Common.UI.Progress
{
    public class ProgressAnimator : IProgressAnimator
    {
        private readonly IFramePulse _framePulse;
        private readonly Action<double> _onValue;
        private readonly Action _onStarted;
        private readonly Action _onFinished;
        private double _from;
        private double _to;
        private float _duration;
        private float _elapsed;
        private bool _running;

        public ProgressAnimator(IFramePulse framePulse, double initialValue, Action<double> onValue)
        {
            _framePulse = framePulse;
            _onValue = onValue;
            _from = _to = initialValue;
        }

        public ProgressAnimator(IFramePulse framePulse, double initialValue, Action<double> onValue, Action onStarted, Action onFinished)
            : this(framePulse, initialValue, onValue)
        {
            _onStarted = onStarted;
            _onFinished = onFinished;
        }

        public void Animate(double from, double to, float durationMs)
        {
            _from = from;
            _to = to;
            _duration = durationMs;
            _elapsed = 0;
            _onStarted?.Invoke();
            if (durationMs <= 0)
            {
                Stop();
                _onValue(to);
                _onFinished?.Invoke();
                return;
            }
            if (!_running)
            {
                _running = true;
                _framePulse.FramePulsate += OnFrame;
            }
        }

        /// <summary>From the value it is at now (where a running animation has got to) to the given one.</summary>
        public void Animate(double to, float durationMs) =>
            Animate(_running && _duration > 0 ? _from + (_to - _from) * Math.Min(1, _elapsed / _duration) : _to, to, durationMs);

        public void SetRespinRecoveryInitialValue(double value)
        {
            Stop();
            _from = _to = value;
        }

        public void Dispose() => Stop();

        private void OnFrame(float frameTimeMs)
        {
            _elapsed += frameTimeMs;
            if (_elapsed >= _duration)
            {
                Stop();
                _onValue(_to);
                _onFinished?.Invoke();
                return;
            }
            _onValue(_from + (_to - _from) * _elapsed / _duration);
        }

        private void Stop()
        {
            if (_running)
            {
                _running = false;
                _framePulse.FramePulsate -= OnFrame;
            }
        }
    }
}
