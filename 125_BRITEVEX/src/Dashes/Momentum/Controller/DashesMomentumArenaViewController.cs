/*
 * Shows the momentum view in the arena and keeps it in step with the service. On start it loads
 * the remote assets, creates the presenter with its view, fetches the info model and passes it to
 * the presenter, completes loading, adds the view to the holder and subscribes to updates. Each
 * later update fetches the model and pushes it to the presenter again. When the feature is off,
 * loading completes at once and nothing else runs.
 */
using System.Threading.Tasks;
using Monosyne;
using Nito.AsyncEx;
using SF.Common;
using SF.Common.Semaphore;
using BRITEVEX.Dashes.Common.Controller;
using BRITEVEX.Dashes.Momentum.Api.Model;
using BRITEVEX.Dashes.Momentum.Service;
using BRITEVEX.Dashes.Momentum.View.Arena;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.RemoteResourcesExtensions.Assets;

namespace BRITEVEX.Dashes.Momentum.Controller
{
    public class DashesMomentumArenaViewController : DashesSubFeatureControllerBase
    {
        private readonly IDashesMomentumArenaHolder _holder;
        private readonly IDashesMomentumService _service;
        private readonly DashesMomentumSettings _momentumSettings;
        private readonly IPresenterFactory _presenterFactory;
        private readonly IRemoteAssetsHandler _assetsHandler;
        private readonly AsyncSemaphore _semaphore;

        private DashesMomentumArenaViewPresenter _presenter;

        public DashesMomentumArenaViewController(IDashesMomentumArenaHolder holder, IDashesMomentumService service,
            DashesMomentumSettings momentumSettings, IPresenterFactory presenterFactory,
            IRemoteAssetsHandler assetsHandler)
        {
            _holder = holder;
            _service = service;
            _momentumSettings = momentumSettings;
            _presenterFactory = presenterFactory;
            _assetsHandler = assetsHandler;

            // A count of one admits only one holder at a time, and update handling goes through
            // it.
            _semaphore = new AsyncSemaphore(1);
        }

        /// <summary>
        /// False when no presenter was created or it has no view container. Each step that touches
        /// the view checks this, so a failed creation leaves nothing to show or remove.
        /// </summary>
        private bool IsViewReady => _presenter?.ViewContainer != null;
        
        protected override void OnStart()
        {
            if (!_momentumSettings.IsFeatureEnabled)
            {
                CompleteLoad();
                return;
            }

            // The view is added only after CompleteLoad, and the subscription comes last, so
            // updates arrive after the view is in place; each step takes StopToken.
            Observable.FromAsync(GetAssets)
                .ThenIfTrue(CreateViewPresenter, null, StopToken)
                .ThenIf(PresenterCreated, ProcessMomentum, Unit.Nothing, StopToken)
                .Then(CompleteLoad, StopToken)
                .Then(TryShowView, StopToken)
                .Then(SubscribeOnUpdates, StopToken);
        }
        
        private Task<bool> GetAssets()
        {
            return _assetsHandler.RequestAndWait("dashes_momentum_arena_view", StopToken);
        }
        
        private Task<DashesMomentumArenaViewPresenter> CreateViewPresenter()
        {
            return _presenterFactory.CreateWithViewAsync<DashesMomentumArenaViewPresenter, DashesMomentumArenaView>(
                StopToken);
        }
        
        /// <summary>
        /// Stores the presenter before testing it, so later steps and OnStop can reach it; a null
        /// presenter yields false through the null-conditional.
        /// </summary>
        private bool PresenterCreated(DashesMomentumArenaViewPresenter presenter)
        {
            _presenter = presenter;
            return IsViewReady;
        }

        private Task<Unit> ProcessMomentum()
        {
            return Observable.FromAsync(GetMomentumInfo)
                .Then(TrySetDataToPresenter, StopToken);
        }
        
        private Task<DashesMomentumInfoModel> GetMomentumInfo()
        {
            return _service.GetInfo(StopToken);
        }
        
        /// <summary>
        /// Reads the service's current model, which is the one GetInfo has just returned or set,
        /// rather than the task's result.
        /// </summary>
        private Task<Unit> TrySetDataToPresenter()
        {
            if (IsViewReady)
            {
                _presenter.WithData(_service.InfoModel);
            }

            return Task.FromResult(Unit.Nothing);
        }
        
        private void TryShowView()
        {
            if (IsViewReady)
            {
                _holder.AddDashesMomentumView(_presenter.ViewContainer);
            }
        }

        private void SubscribeOnUpdates()
        {
            // Removing the handler first keeps it attached at most once if this runs again.
            UnsubscribeFromUpdates();
            
            _service.MultipliersUpdated += OnMultipliersUpdated;
        }
        
        private void UnsubscribeFromUpdates()
        {
            _service.MultipliersUpdated -= OnMultipliersUpdated;
        }
        
        private void OnMultipliersUpdated()
        {
            // Fires on every service change, including expiry. If the model is Empty, GetInfo
            // starts a refresh. An Empty result raises no new event because the service compares
            // by reference, so this does not loop.
            _semaphore.ExecuteConcurrently(ProcessMomentum, StopToken);
        }
        
        protected override void OnStop()
        {
            UnsubscribeFromUpdates();

            // Nothing was added to the holder if the view never became ready, so removal and
            // disposal happen only in that case.
            if (IsViewReady)
            {
                _holder.RemoveDashesMomentumView();
                _presenter.ViewContainer.Dispose();
            }
        }
    }
}
