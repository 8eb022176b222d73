// Stand-in for the framework's delayed overlay (SF.Common.View.ScheduledOverlay): shows the overlay only once the delay
// has passed while it is still in use, and hides it when disposed.
using System;
using SF.Common.Time;

namespace SF.Common.View
{
    public class ScheduledOverlay : IDisposable
    {
        private readonly IOverlay _overlay;
        private readonly IDelayWrapper _delayWrapper;
        private bool _disposed;

        public ScheduledOverlay(IOverlay overlay, IDelayWrapper delayWrapper)
        {
            _overlay = overlay;
            _delayWrapper = delayWrapper;
        }

        public async void ShowWithDelay(int milliseconds)
        {
            await _delayWrapper.Delay(milliseconds);
            if (!_disposed)
                _overlay.ShowOverlay();
        }

        public void Dispose()
        {
            _disposed = true;
            _overlay.HideOverlay();
        }
    }
}
