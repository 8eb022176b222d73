/*
 * Shows the mascot intro letter as a modal popup and completes the presenter when the popup
 * closes. Initialize resolves a view context from the id stored in the mascot context. If none is
 * found, it logs and completes at once. Otherwise an overlay stays up while the letter view is
 * created asynchronously. If the view was created and disposal has not been requested, it is shown
 * modally and awaited.
 */
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.ClansMascot.Character.Context;
using BRITEVEX.ClansMascot.Character.View;
using BRITEVEX.Viper;
using XLog;

namespace BRITEVEX.ClansMascot.Character.View.Presenter
{
    internal class ClansMascotIntroLetterPresenter: PresenterBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("ClansMascotIntroLetterPresenter");
        private readonly IClansMascotCharacterContext _mascotContext;
        private readonly IUIFactory _uiFactory;
        private readonly SF.Common.UI.ViewContext.IViewContextProvider _viewContextProvider;
        private readonly IOverlayFactory _overlayFactory;
        /// <summary>
        /// Assigned only after creation, so OnDispose has to handle the null case.
        /// </summary>
        private ClansMascotIntroLetterView _letterView;

        

        public ClansMascotIntroLetterPresenter(IClansMascotCharacterContext mascotContext, IUIFactory uiFactory, SF.Common.UI.ViewContext.IViewContextProvider viewContextProvider, IOverlayFactory overlayFactory)
        {
            _mascotContext = mascotContext;
            _uiFactory = uiFactory;
            _viewContextProvider = viewContextProvider;
            _overlayFactory = overlayFactory;
        }

        protected override async Task OnInitialize()
        {
            // A missing view context is not an exception. The presenter logs, completes, and
            // returns, so the flow continues without the letter.
            if ( !_viewContextProvider.TryGet(_mascotContext.ViewContextId, out var viewContext))
            {
                Log.Error($"Can not find View context with id = '{_mascotContext.ViewContextId}'.");
                Complete();
                return;
            }

            await CreateAndShowPopup(viewContext);
        }

        private async Task CreateAndShowPopup(SF.Common.UI.IViewContext viewContext)
        {
            // The using block limits the overlay to the creation step. The overlay is disposed
            // before the modal opens, or before the early exit.
            using ( _overlayFactory.Show(viewContext) )
            {
                _letterView = await _uiFactory.CreateAndInitializeAsync<ClansMascotIntroLetterView>(DisposeToken);
            }

            // Either creation produced nothing, or disposal began while the view was being
            // created. The partially made view is disposed and the presenter completes without
            // showing anything.
            if (_letterView == null || DisposeToken.IsCancellationRequested)
            {
                _letterView.DisposeIfNotNull();
                Complete();
                return;
            }
            // This await lasts until the modal ends or DisposeToken cancels it. Complete is
            // reached only after that.
            await viewContext.ShowModal<Unit, AbstractNode>(_letterView, DisposeToken);
                
            Log.Info("IntroLetterPopup is finished.");
            Complete();
        }

        protected override void OnDispose()
        {
            // Disposes the letter view if it was assigned, whether or not it was ever shown.
            _letterView?.Dispose();
        }
    }
}
