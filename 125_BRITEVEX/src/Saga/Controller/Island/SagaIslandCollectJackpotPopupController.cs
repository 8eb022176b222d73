/*
 * Controller for the jackpot-collect popup, built on the shared saga popup base with the presenter
 * factory and remote asset handler. It overrides only its logger, its asset tag and the data step,
 * which hands the presenter the dash-points model of the island that is current at that moment.
 */
using System.Threading.Tasks;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.Saga.Storage;
using BRITEVEX.Saga.View.Popup.CollectJackpotPopup;
using XLog;

namespace BRITEVEX.Saga.Controller.Island
{
    public class SagaIslandCollectJackpotPopupController : 
        SagaPopupControllerBase<SagaCollectJackpotPopupPresenter, SagaCollectJackpotPopup, ISagaCollectJackpotPopup>
    {
        private readonly ISagaIslandCombinedModelsStorage _sagaIslandCombinedModelsStorage;
        private readonly ISagaCurrentIslandStorage _sagaCurrentIslandStorage;

        protected override Logger Log => LogManager.Default.GetLogger(nameof(SagaIslandCollectJackpotPopupController));

        protected override string AssetsTag => "saga_collect_jackpot_popup";

        public SagaIslandCollectJackpotPopupController(
            IPresenterFactory presenterFactory, 
            IRemoteAssetsHandler assetsHandler, 
            ISagaCurrentIslandStorage sagaCurrentIslandStorage)
            : base(presenterFactory, assetsHandler)
        {
            _sagaCurrentIslandStorage = sagaCurrentIslandStorage;
        }

        /// <summary>
        /// The current island's active model is read on every call, not cached, so the popup uses
        /// whatever island is current when data is set. The result is always true and already
        /// completed, so this step never reports failure.
        /// </summary>
        protected override Task<bool> TrySetData()
        {
            Presenter.SetPopupCorrectStates(_sagaCurrentIslandStorage.GetCurrentIslandActiveModel().DashPointsModel);
            return Task.FromResult(true);
        }
    }
}
