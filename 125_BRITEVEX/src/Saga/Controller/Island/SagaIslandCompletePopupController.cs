/*
 * Controller for the island-complete popup that adds nothing to the popup base beyond its logger,
 * its asset tag and passing the presenter factory and asset handler through, so it sets no data of
 * its own.
 */
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.Saga.View.Popup.IslandComplete;
using XLog;

namespace BRITEVEX.Saga.Controller.Island
{
    public class SagaIslandCompletePopupController : 
        SagaPopupControllerBase<SagaIslandCompletePopupPresenter, SagaIslandCompletePopup, ISagaIslandCompletePopup>
    {
        protected override Logger Log => LogManager.Default.GetLogger(nameof(SagaIslandCompletePopupController));

        protected override string AssetsTag => "saga_island_complete_popup";

        public SagaIslandCompletePopupController(
            IPresenterFactory presenterFactory, 
            IRemoteAssetsHandler assetsHandler) 
            : base(presenterFactory, assetsHandler)
        {
        }
    }
}
