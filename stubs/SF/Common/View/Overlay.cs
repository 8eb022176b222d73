// Stand-in for the framework's waiting overlay of a presentation (SF.Common.View.Overlay): the overlay factory's
// overlay on the presentation's view context, from ShowOverlay until HideOverlay.
using System;
using SF.Common.UI;

namespace SF.Common.View
{
    public class Overlay : IOverlay, IDisposable
    {
        private readonly IOverlayFactory _overlayFactory;
        private readonly IViewContext _viewContext;
        private IDisposable _shown;

        public Overlay(IOverlayFactory overlayFactory, IViewContext viewContext)
        {
            _overlayFactory = overlayFactory;
            _viewContext = viewContext;
        }

        public void ShowOverlay()
        {
            if (_shown == null)
                _shown = _overlayFactory.Show(_viewContext);
        }

        public void HideOverlay()
        {
            _shown?.Dispose();
            _shown = null;
        }

        public void Dispose() => HideOverlay();
    }
}
