/*
 * Shows the recovery popup as a modal, with its button text set from whether the stored game is
 * finished. It completes with the modal's boolean result when the modal closes. The view is
 * configured before it is shown.
 */
using System.Threading.Tasks;
using SF.Common;
using SF.Common.UI;
using BRITEVEX.Viper;
using BRITEVEX.WheelOfStarsV2.Recovery.Interactor;
using BRITEVEX.WheelOfStarsV2.Recovery.View;

namespace BRITEVEX.WheelOfStarsV2.Recovery.Presenter {
    internal class RecoveryPopupPresenter : PresenterBase {
        private readonly IRecoveryPopupView _view;
        private readonly IViewContext _viewContext;
        private readonly IRecoveryInteractor _interactor;

        public RecoveryPopupPresenter(
            IRecoveryPopupView view,
            IViewContext viewContext,
            IRecoveryInteractor interactor
        ) {
            _view = view;
            _viewContext = viewContext;
            _interactor = interactor;
        }

        protected override Task OnInitialize() {
            InitializeView();

            // OnInitialize does not wait for the modal. Complete runs later with the modal's
            // result, tied to DisposeToken.
            _viewContext.ShowModal<bool>(_view, DisposeToken)
                        .Then(Complete, DisposeToken);

            return Task.CompletedTask;
        }

        private void InitializeView() {
            _view.SetButtonText(_interactor.GetGameFinished());
        }

        protected override void OnDispose() {
        }
    }
}
