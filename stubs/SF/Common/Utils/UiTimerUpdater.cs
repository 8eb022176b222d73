// Stand-in for the framework's UI timer (SF.Common.Utils.UiTimerUpdater): driven by a frame pulse, every interval it
// hands the model's time left to the view, and raises OnZeroReached once when the time is up.
using System;
using Monosyne;

namespace SF.Common.Utils
{
    public class UiTimerUpdater : IDisposable
    {
        public delegate UiTimerUpdater Factory(int intervalMs, IFramePulse framePulse);

        private readonly int _intervalMs;
        private readonly IFramePulse _framePulse;
        private IUiTimerUpdaterView _view;
        private IUiTimerUpdaterDataProvider _model;
        private float _sinceUpdateMs;
        private bool _running;

        public UiTimerUpdater(int intervalMs, IFramePulse framePulse)
        {
            _intervalMs = intervalMs;
            _framePulse = framePulse;
        }

        public event Action OnZeroReached;

        public UiTimerUpdater WithView(IUiTimerUpdaterView view)
        {
            _view = view;
            return this;
        }

        public UiTimerUpdater WithModel(IUiTimerUpdaterDataProvider model)
        {
            _model = model;
            return this;
        }

        public void Start()
        {
            if (_running)
                return;
            _running = true;
            _sinceUpdateMs = 0;
            _framePulse.FramePulsate += OnFrame;
            Update();
        }

        public void Stop()
        {
            if (!_running)
                return;
            _running = false;
            _framePulse.FramePulsate -= OnFrame;
        }

        public void Dispose() => Stop();

        private void OnFrame(float frameTimeMs)
        {
            _sinceUpdateMs += frameTimeMs;
            if (_sinceUpdateMs < _intervalMs)
                return;
            _sinceUpdateMs = 0;
            Update();
        }

        private void Update()
        {
            var remaining = _model?.GetRemainingTime ?? TimeSpan.Zero;
            _view?.UpdateTime(remaining);
            if (remaining > TimeSpan.Zero)
                return;
            Stop();
            OnZeroReached?.Invoke();
        }
    }
}
