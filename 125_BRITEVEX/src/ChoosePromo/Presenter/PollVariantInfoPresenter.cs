/*
 * Shows the info view for the interactor's current variant. The variant is handed to the view on
 * initialize, the view is shown through the view context only after it reports a successful load,
 * and the presenter completes when the view closes.
 */
using SF.Common.UI;
using BRITEVEX.ChoosePromo.Interactors;
using BRITEVEX.ChoosePromo.View;
using BRITEVEX.Viper;

namespace BRITEVEX.ChoosePromo.Presenter
{
    public class PollVariantInfoPresenter : PresenterBase
    {
        private readonly IPollVariantInfoView _view;
        private readonly IViewContext _viewContext;
        private readonly IChoosePromoInteractor _interactor;

        public PollVariantInfoPresenter(IPollVariantInfoView view, IViewContext viewContext, IChoosePromoInteractor interactor)
        {
            _view = view;
            _viewContext = viewContext;
            _interactor = interactor;
        }

        protected override System.Threading.Tasks.Task OnInitialize()
        {
            _view.OnLoaded += OnLoaded;
            _view.Closed += OnClosed;
            // Reads CurrentInfoVariant once, so it must be selected before the presenter
            // initializes.
            _view.SetData(_interactor.CurrentInfoVariant);

            return Core.Utils.TaskUtils.CompletedTask;
        }

        private void OnLoaded(bool success)
        {
            if (success)
            {
                // A failed load never shows the view, and passing DisposeToken ties the shown view
                // to the presenter's lifetime.
                _viewContext.Show(_view, DisposeToken);
            }
        }

        private void OnClosed(Core.OperationResult<Monosyne.Unit> obj)
        {
            // Closing the view completes the presenter whatever the close result holds.
            Complete();
        }

        protected override void OnDispose()
        {
            // Detaches both handlers, so the view can no longer call back into a disposed
            // presenter.
            _view.Closed -= OnClosed;
            _view.OnLoaded -= OnLoaded;
        }
    }
}
