/*
 * Runs the payment loading interactor behind a blocking overlay and completes with its result. The
 * overlay is hidden on both success and failure. Any exception is swallowed and turned into a
 * result with both flags false, which the parent presenter handles by showing an error.
 * Initialization returns at once and does not await the load.
 */
using System.Threading.Tasks;
using Monosyne;
using SF.Common;
using SF.Common.View;
using BRITEVEX.Viper;
using BRITEVEX.XHunt.Payments.Interactor;

namespace BRITEVEX.XHunt.Payments.Presenter
{
    public class XHuntPaymentLoadingPresenter : PresenterBase<XHuntPaymentLoadingResult>
    {
        private readonly IXHuntPaymentsLoadingInteractor _interactor;
        private readonly IOverlay _overlay;

        public XHuntPaymentLoadingPresenter(IXHuntPaymentsLoadingInteractor interactor, IOverlay overlay)
        {
            _interactor = interactor;
            _overlay = overlay;
        }
        protected override Task OnInitialize()
        {
            _overlay.ShowOverlay();
            Observable.FromAsync(() => _interactor.Load(DisposeToken)).Then(result =>
            {
                _overlay.HideOverlay();
                Complete(result);
            }, DisposeToken).Catch(_ =>
            {
                _overlay.HideOverlay();
                Complete(new XHuntPaymentLoadingResult(false, false));
                return;
            }, Unit.Nothing, DisposeToken);
            return Task.CompletedTask;
        }

        protected override void OnDispose()
        {
        }
    }
}
