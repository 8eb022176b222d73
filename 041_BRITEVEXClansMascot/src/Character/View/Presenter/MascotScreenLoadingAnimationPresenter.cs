/*
 * Implements the mascot loading animation as a full-screen overlay. Show asks the overlay factory
 * for an overlay in the given view context and keeps the returned handle. Hide disposes that
 * handle and clears the field, so a later Show can open a new overlay. Show returns null in every
 * case, so callers get no holder to add content to. Dispose calls Hide, so an overlay that is
 * still open closes with the presenter.
 */
using System;
using System.Threading.Tasks;
using Monosyne.Scene.V3;
using Monosyne.Ext;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.Viper;
using XLog;

namespace BRITEVEX.ClansMascot.Character.View.Presenter
{
    /// <summary>
    /// This presenter encapsulates MascotLoadingAnimation logic.
    /// Responsible for creating a full screen overlay in the given view context.
    /// </summary>
    public class MascotScreenLoadingAnimationPresenter : PresenterBase, IMascotLoadingAnimationPresenter
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(MascotScreenLoadingAnimationPresenter));

        private readonly IViewContext _viewContext;
        private readonly IOverlayFactory _overlayFactory;
        private IDisposable _fullScreenOverlay;

        public MascotScreenLoadingAnimationPresenter(MascotLoadingAnimationParameters parameters, IOverlayFactory overlayFactory)
        {
            _viewContext = parameters.ViewContext;
            _overlayFactory = overlayFactory;
        }

        /// <summary>
        /// Nothing is prepared up front; the overlay exists only between Show and Hide.
        /// </summary>
        protected override Task OnInitialize()
        {
            return Task.CompletedTask;
        }

        public ContainerNode Show()
        {
            // A second Show while an overlay is open, or a missing view context, opens nothing.
            if (_fullScreenOverlay != null || _viewContext == null)
            {
                // we should return null to avoid interactions with any other root holders(mascotHolder)
                return null;
            }

            _fullScreenOverlay = _overlayFactory.Show(_viewContext);

            return null;
        }

        public void Hide()
        {
            _fullScreenOverlay.DisposeIfNotNull();
            _fullScreenOverlay = null;
        }

        protected override void OnDispose()
        {
            Hide();
        }
    }
}
