/*
 * Drives the completed-album loading screen. It validates the parameters, then shows an overlay
 * while assets and completion info load in parallel. When both finish, it hides the overlay and
 * completes with the combined result.
 */
using System.Linq;
using System.Threading.Tasks;
using Monosyne;
using SF.Common;
using SF.Common.View;
using BRITEVEX.SlotoCardsV2.AlbumCompleted.Api.Context;
using BRITEVEX.SlotoCardsV2.AlbumCompleted.Loading.Interactor;
using BRITEVEX.Viper;
using XLog;

namespace BRITEVEX.SlotoCardsV2.AlbumCompleted.Loading.Presenter
{
    internal class AlbumCompletedLoadingPresenter : PresenterBase<bool>
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("AlbumCompletedLoadingPresenter");

        private readonly IAlbumCompletedLoadingInteractor _interactor;
        private readonly IOverlay _overlay;

        private readonly AlbumCompletedParameters _parameters;

        public AlbumCompletedLoadingPresenter(IAlbumCompletedLoadingInteractor interactor, IOverlay overlay, AlbumCompletedParameters parameters)
        {
            _interactor = interactor;
            _overlay = overlay;
            _parameters = parameters;
        }

        protected override Task OnInitialize()
        {
            // Invalid or empty parameters complete at once without a result and without ever
            // showing the overlay.
            if (!_interactor.CheckAlbumCompletedParameters(_parameters))
            {
                Log.Warn("Missing information for loading completed albums or no any completed sets.");
                Complete();
                return Task.FromResult(Unit.Nothing);
            }

            _overlay.ShowOverlay();
            
            // Both loads get the dispose token, which the interactor checks between its steps.
            Task<bool> loadAssets = Observable.FromAsync(() => _interactor.LoadAssets(DisposeToken));
            Task<bool> loadAlbumCompletionInfo = Observable.FromAsync(() => _interactor.LoadAlbumCompletionInfo(_parameters, DisposeToken));

            // The presenter completes with true only when both loads return true; any exception
            // completes it with false.
            Task.WhenAll(loadAssets, loadAlbumCompletionInfo)
                .Then(x => { CompleteLoading(x.All(r => r)); }, DisposeToken)
                .Catch(ex => { CompleteLoading(false); }, Unit.Nothing, DisposeToken);
            
            return Task.FromResult(Unit.Nothing);
        }

        /// <summary>
        /// Hides the overlay on disposal too, covering the case where loading never reaches
        /// CompleteLoading.
        /// </summary>
        protected override void OnDispose()
        {
            _overlay.HideOverlay();
        }

        private void CompleteLoading(bool result)
        {
            _overlay.HideOverlay();
            Complete(result);
        }
    }
}
