/*
 * Opens the ask flow by showing the overlay and running data preparation and resource loading as
 * concurrent child presenters. The popup opens only when both succeed. An exception in the chain
 * hides the overlay and shows an error child before completing.
 */
using System.Linq;
using System.Threading.Tasks;
using Monosyne;
using SF.Common;
using SF.Common.View;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Presenter;

namespace BRITEVEX.SlotoCardsV2.WallTrade.Presenter {
    public class SlotoCardsWallAskRootPresenter : PresenterBase {
        private readonly IOverlay _overlay;

        public SlotoCardsWallAskRootPresenter(IOverlay overlay) {
            _overlay = overlay;
        }

        protected override Task OnInitialize() {
            Observable.FromAsync(Prepare)
                .Then(AddPopup, DisposeToken)
                .Then(Complete, DisposeToken)
                .Catch<Unit>(OnException, DisposeToken);
            return CompletedTask;
        }

        private async Task<bool> Prepare() {
            _overlay.ShowOverlay();
            // Both children start before either is awaited; results true and false give false.
            return (await Task.WhenAll(
                    PrepareInitialAlbum(),
                    LoadPopupResource()))
                .All(isSuccess => isSuccess);
        }

        private Task<bool> LoadPopupResource() {
            return AddChild<SlotoCardsWallAskLoadingPresenter>().ObserveWithResult();
        }

        private Task<bool> PrepareInitialAlbum() {
            return AddChild<SlotoCardsWallAskPrepareDataPresenter>().ObserveWithResult();
        }

        private async Task<Unit> AddPopup(bool isPreparationSuccess) {
            // On failure the overlay stays up here and the chain goes straight to Complete;
            // OnDispose hides it.
            if (!isPreparationSuccess) {
                return Unit.Nothing;
            }
            
            _overlay.HideOverlay();
            await AddChild<SlotoCardsWallAskPopupPresenter>().Observe();
            return Unit.Nothing;
        }

        private Task<Unit> OnException(System.Exception exception) {
            _overlay.HideOverlay();
            return AddChild<ErrorPresenter>()
                .Observe()
                .Then(Complete, DisposeToken);
        }

        protected override void OnDispose() {
            _overlay.HideOverlay();
        }
    }
}
