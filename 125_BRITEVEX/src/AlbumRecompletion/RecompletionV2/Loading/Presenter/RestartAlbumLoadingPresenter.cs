/*
 * Shows an overlay while the recompletion assets load, then completes with the loader's boolean
 * result. If loading throws, the overlay is hidden and an error presenter is added as a child, and
 * once that child finishes this presenter completes with false. The overlay is also hidden on
 * dispose, so it does not stay up if the presenter is torn down mid-load.
 */
using Monosyne;
using SF.Common;
using SF.Common.View;
using BRITEVEX.AlbumRecompletion.Recompletion.ErrorHandling;
using BRITEVEX.AlbumRecompletion.RecompletionV2.Loading.Interactor;
using BRITEVEX.Viper;
using System;
using System.Threading.Tasks;

namespace BRITEVEX.AlbumRecompletion.RecompletionV2.Loading.Presenter
{
    internal class RestartAlbumLoadingPresenter : PresenterBase<bool>
    {
        private readonly IRestartAlbumLoadingInteractor _assetsLoader;
        private readonly IOverlay _overlay;

        public RestartAlbumLoadingPresenter(IRestartAlbumLoadingInteractor assetsLoader,
            IOverlay overlay)
        {
            _assetsLoader = assetsLoader;
            _overlay = overlay;
        }

        protected override Task OnInitialize()
        {
            _overlay.ShowOverlay();
            
            return Observable.FromAsync(() => _assetsLoader.LoadAssets(DisposeToken))
                .Then(Complete, DisposeToken)
                .Catch(OnException, Unit.Nothing, DisposeToken);
        }

        protected override void OnDispose()
        {
            _overlay.HideOverlay();
        }

        private void OnException(Exception exception)
        {
            _overlay.HideOverlay();
            AddChild<AlbumRecompletionErrorPresenter>().Observe()
                .Then(() => Complete(false), DisposeToken);
        }
    }
}
