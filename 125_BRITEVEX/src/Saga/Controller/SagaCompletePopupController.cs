/*
 * Shows the saga island-complete popup, adding only its logger and the
 * "saga_island_complete_popup" asset tag to the shared popup controller base.
 */
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.Saga.View.Popup.SagaComplete;
using XLog;

namespace BRITEVEX.Saga.Controller
{
    public class SagaCompletePopupController : SagaPopupControllerBase<SagaCompletePopupPresenter, SagaCompletePopup, ISagaCompletePopup>
    {
        protected override Logger Log => LogManager.Default.GetLogger(nameof(SagaCompletePopupController));
        protected override string AssetsTag => "saga_island_complete_popup";

        public SagaCompletePopupController(Presenters.Presenter.IPresenterFactory presenterFactory, IRemoteAssetsHandler assetsHandler) : base(presenterFactory, assetsHandler)
        {
            
        }
    }
}
