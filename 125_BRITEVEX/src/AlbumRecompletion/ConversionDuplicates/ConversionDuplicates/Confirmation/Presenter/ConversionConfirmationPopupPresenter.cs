/*
 * Drives the conversion confirmation popup. It completes with true when the view raises Confirmed
 * and with false when it raises Declined. The view is shown modally in a child of the given view
 * context, tied to the presenter's dispose token. Disposing the presenter disposes that child
 * context and removes the event handlers.
 */
using System.Threading.Tasks;
using SF.Common.UI;
using BRITEVEX.AlbumRecompletion.ConversionDuplicates.ConversionDuplicates.Confirmation.View;
using BRITEVEX.Viper;

namespace BRITEVEX.AlbumRecompletion.ConversionDuplicates.ConversionDuplicates.Confirmation.Presenter
{
    internal class ConversionConfirmationPopupPresenter : PresenterBase<bool>
    {
        private readonly IConversionConfirmationPopup _view;
        private readonly IViewContext _viewContext;

        public ConversionConfirmationPopupPresenter(
            IConversionConfirmationPopup view,
            IViewContext viewContext)
        {
            _view = view;
            // The child context is owned by this presenter and disposed in OnDispose; the parent
            // context passed in is left to its owner.
            _viewContext = viewContext.CreateChild();
        }

        protected override Task OnInitialize()
        {
            // Handlers are attached before the modal is shown, so a click made right after the
            // popup appears still reaches OnConfirmed or OnDeclined.
            Subscribe();
            _viewContext.ShowModal(_view, DisposeToken);
            return Task.CompletedTask;

        }

        protected override void OnDispose()
        {
            _viewContext.Dispose();
            Unsubscribe();
        }

        private void Subscribe()
        {
            _view.Confirmed += OnConfirmed;
            _view.Declined += OnDeclined;
        }

        private void Unsubscribe()
        {
            _view.Confirmed -= OnConfirmed;
            _view.Declined -= OnDeclined;
        }

        private void OnConfirmed()
        {
            Complete(true);
        }

        private void OnDeclined()
        {
            Complete(false);
        }
    }
}
