// Stand-in for the framework's delayed overlay (SF.Common.View.ScheduledOverlay): shows the overlay only once the delay
// has passed while it is still in use (and not hidden since), and hides it when hidden or disposed.
using System;
using SF.Common.Time;

namespace SF.Common.View
{
    public interface IScheduledOverlay
    {
        void ShowWithDelay(int milliseconds);

        void Hide();
    }

    public class ScheduledOverlay : IScheduledOverlay, IDisposable
    {
        private readonly IOverlay _overlay;
        private readonly IDelayWrapper _delayWrapper;
        private bool _disposed;
        private int _shown;

        public ScheduledOverlay(IOverlay overlay, IDelayWrapper delayWrapper)
        {
            _overlay = overlay;
            _delayWrapper = delayWrapper;
        }

        public async void ShowWithDelay(int milliseconds)
        {
            var shown = ++_shown;
            await _delayWrapper.Delay(milliseconds);
            if (!_disposed && shown == _shown)
                _overlay.ShowOverlay();
        }

        public void Hide()
        {
            _shown++;
            _overlay.HideOverlay();
        }

        public void Dispose()
        {
            _disposed = true;
            _overlay.HideOverlay();
        }
    }
}
