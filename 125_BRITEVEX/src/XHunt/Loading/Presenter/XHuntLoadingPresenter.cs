/*
 * Drives the chase loading screen: it shows an overlay, starts five loads in parallel and
 * completes the presenter with true only if every load reports success. A tracking funnel is
 * opened at initialization and completed on dispose.
 */
using System.Linq;
using System.Threading.Tasks;
using Core.Utils;
using Monosyne;
using SF.Common;
using SF.Common.View;
using BRITEVEX.FunnelService.Contracts;
using BRITEVEX.Viper;
using BRITEVEX.XHunt.Loading.Interactor;

namespace BRITEVEX.XHunt.Loading.Presenter
{
    internal class XHuntLoadingPresenter : PresenterBase<bool>
    {
        private readonly IOverlay _overlay;
        private readonly IXHuntLoadingInteractor _interactor;
        private readonly ITrackFunnelService _trackFunnelService;

        private IFunnel _funnel;
        
        public XHuntLoadingPresenter(IOverlay overlay, IXHuntLoadingInteractor interactor, ITrackFunnelService trackFunnelService)
        {
            _overlay = overlay;
            _interactor = interactor;
            _trackFunnelService = trackFunnelService;
        }

        protected override Task OnInitialize()
        {
            _funnel = _trackFunnelService.StartFunnel(nameof(XHuntLoadingPresenter));
            _overlay.ShowOverlay();
            
            // All loads start before any is awaited, so they run concurrently. Four of them
            // receive DisposeToken so that disposing the presenter can cancel them.
            var loadChaseStateTask = _interactor.LoadChaseState(DisposeToken);
            var loadStaticAssetsTask = _interactor.LoadStaticAssets(DisposeToken);
            var loadDynamicAssetsTask = _interactor.LoadDynamicAssets(DisposeToken);
            var loadMiscDynamicAssetsTask = _interactor.LoadMiscDynamicAssets(DisposeToken);
            var tutorialTask = _interactor.LoadTutorialData();
            
            Task.WhenAll(loadChaseStateTask, loadStaticAssetsTask, loadDynamicAssetsTask,
                            loadMiscDynamicAssetsTask, tutorialTask)
                .Then(ResourceLoadFinished, DisposeToken)
                .Catch(OnException, Unit.Nothing, DisposeToken);

            // Initialization returns at once; the presenter's result arrives later through
            // Complete.
            return TaskUtils.CompletedTask;
        }

        protected override void OnDispose()
        {
            // _funnel is set only in OnInitialize, so this relies on initialization having run
            // first.
            _funnel.Complete();
        }

        private void ResourceLoadFinished(bool[] loadingResults)
        {
            // One false fails the whole load: [true, false, true, true, true] completes with false
            // and hides the overlay. On success the overlay is left shown.
            var allLoaded = loadingResults.All(loaded => loaded);
            if (!allLoaded)
                _overlay.HideOverlay();
            Complete(allLoaded);
        }

        private void OnException(System.Exception ex)
        {
            // An exception from any load is handled like a failed load: the overlay is hidden and
            // the result is false.
            _overlay.HideOverlay();
            Complete(false);
        }
    }
}
