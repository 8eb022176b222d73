/*
 * Shows the overlay and loads the recompletion assets through the interactor, using the
 * presenter's dispose token. It completes with the loader's bool. On an exception it shows the
 * error popup and completes false after that popup finishes. The overlay stays up until the
 * presenter is disposed, including while the error popup is showing.
 */
using System;
using System.Threading.Tasks;
using Monosyne;
using SF.Common;
using SF.Common.View;
using BRITEVEX.AlbumRecompletion.Recompletion.ErrorHandling;
using BRITEVEX.AlbumRecompletion.Recompletion.Loading.Interactor;
using BRITEVEX.Viper;

namespace BRITEVEX.AlbumRecompletion.Recompletion.Loading.Presenter
{
    /// <summary>
    /// Loads the recompletion assets under the overlay; completes with whether they loaded (false after the error
    /// popup when loading failed).
    /// </summary>
    internal class AlbumRecompletionLoadingPresenter : PresenterBase<bool>
    {
        private readonly IAlbumRecompletionLoadingInteractor _assetsLoader;
        private readonly IOverlay _overlay;

        public AlbumRecompletionLoadingPresenter(IAlbumRecompletionLoadingInteractor assetsLoader, IOverlay overlay)
        {
            _assetsLoader = assetsLoader;
            _overlay = overlay;
        }

        protected override Task OnInitialize()
        {
            // The overlay is shown before the request starts, and it is hidden only in OnDispose,
            // not when loading ends.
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
            // OnException returns nothing, so the chain does not wait for the error popup. The
            // false result comes from the popup's own continuation.
            AddChild<AlbumRecompletionErrorPresenter>().Observe()
                .Then(() => Complete(false), DisposeToken);
        }
    }
}
