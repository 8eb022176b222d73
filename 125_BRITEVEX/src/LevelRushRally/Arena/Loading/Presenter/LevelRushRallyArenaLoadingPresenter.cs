/*
 * Runs arena loading as two loading flows, each shown with an overlay. The first loads the
 * challenge data. The second loads static and dynamic assets, fills the milestone icon storage and
 * preloads views. The presenter completes with true only when both flows succeed, and with false
 * when the first fails or any step throws. A funnel is started when initializing and completed
 * when disposing.
 */
using System;
using System.Threading.Tasks;
using SF.Common;
using BRITEVEX.FunnelService.Contracts;
using BRITEVEX.LevelRushRally.Arena.Loading.Interactor;
using BRITEVEX.LevelRushRally.Arena.Loading.Loader.Parameters;
using BRITEVEX.LevelRushRally.Arena.Root.Presenter.ComposedView;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions.LoadingFlow.Common;
using BRITEVEX.Viper.Extensions.LoadingFlow.Loader.Parameters;
using BRITEVEX.Viper.Extensions.LoadingFlow.Presenter;
using Monosyne;

namespace BRITEVEX.LevelRushRally.Arena.Loading.Presenter
{
    public class LevelRushRallyArenaLoadingPresenter: PresenterBase<bool>
    {
        private readonly ILevelRushRallyArenaLoadingInteractor _interactor;
        private readonly ITrackFunnelService _trackFunnelService;

        private IFunnel _funnel;
        
        public LevelRushRallyArenaLoadingPresenter(ILevelRushRallyArenaLoadingInteractor interactor, 
            ITrackFunnelService trackFunnelService)
        {
            _interactor = interactor;
            _trackFunnelService = trackFunnelService;
        }

        protected override Task OnInitialize()
        {
            _funnel = _trackFunnelService.StartFunnel(nameof(LevelRushRallyArenaLoadingPresenter));
            
            // Each step's result feeds the next: the data result decides whether LoadViews runs,
            // and the LoadViews result becomes the presenter's result.
            Observable.FromAsync(LoadData)
                .Then(LoadViews, DisposeToken)
                .Then(ResourceLoadFinished, DisposeToken)
                .Catch(OnException, Unit.Nothing, DisposeToken);

            return Core.Utils.TaskUtils.CompletedTask;
        }
        
        protected override void OnDispose()
        {
            _funnel.Complete();
        }
        
        private async Task<bool> LoadData()
        {
            var loadingFlowParameters = new LoadingFlowParameters()
                .WithOverlay()
                .WithLoaderParameters(new LevelRushRallyDataLoaderParameters());

            var loaderResult = await AddChild<LoadingFlowPresenter, LoadingFlowParameters>(loadingFlowParameters).ObserveWithResult();
            
            return loaderResult;
        }

        private async Task<bool> LoadViews(bool dataLoaded)
        {
            // Skips the second flow when data loading failed, so the presenter completes with
            // false.
            if (!dataLoaded)
                return false;
            
            // One flow runs four loaders: static assets by tag, the dynamic asset by key, the
            // storage loader with that same key, and the view preloader. The key comes from the
            // current challenge and is read only after the data flow reported success.
            var loadingFlowParameters = new LoadingFlowParameters()
                .WithOverlay()
                .WithLoaderParameters(new StaticAssetsLoaderParameters().WithAssetTag("levelrushrally_arena"))
                .WithLoaderParameters(new DynamicAssetsLoaderParameters().AddAssetKey(_interactor.GetDynamicAssetKey()))
                .WithLoaderParameters(new LevelRushRallyAssetsStorageLoaderParameters
                {
                    AssetKey = _interactor.GetDynamicAssetKey()
                })
                .WithLoaderParameters(new LevelRushRallyViewPreloaderParameters());

            var loaderResult = await AddChild<LoadingFlowPresenter, LoadingFlowParameters>(loadingFlowParameters).ObserveWithResult();
            return loaderResult;
        }

        private void ResourceLoadFinished(bool loadingResults)
        {
            Complete(loadingResults);
        }
        
        /// <summary>
        /// Any exception ends the presenter with false instead of propagating.
        /// </summary>
        private void OnException(Exception ex)
        {
            Complete(false);
        }
        
    }
}
