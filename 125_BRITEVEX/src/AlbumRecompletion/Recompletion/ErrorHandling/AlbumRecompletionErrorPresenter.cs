/*
 * Shows the generic error popup as a modal in its own child view context and completes the
 * presenter when the modal finishes. The child context is disposed with the presenter.
 */
using System.Threading.Tasks;
using Monosyne;
using SF.Common;
using SF.Common.UI;
using BRITEVEX.CommonViews.Popups;
using BRITEVEX.Viper;

namespace BRITEVEX.AlbumRecompletion.Recompletion.ErrorHandling
{
    internal class AlbumRecompletionErrorPresenter : PresenterBase
    {
        private readonly IViewContext _viewContext;
        private readonly IGenericErrorPopup _popup;

        public AlbumRecompletionErrorPresenter(IViewContext viewContext, IGenericErrorPopup popup)
        {
            _viewContext = viewContext.CreateChild();
            _popup = popup;
        }

        protected override Task OnInitialize()
        {
            _popup.SlotoCardsMaintenance();

            _viewContext.ShowModal(_popup, DisposeToken)
                .Then(Complete, DisposeToken);

            // Returns at once; the presenter completes through the Then callback, not through this
            // task.
            return Task.CompletedTask;
        }

        protected override void OnDispose()
        {
            _viewContext.Dispose();
        }
    }
}
