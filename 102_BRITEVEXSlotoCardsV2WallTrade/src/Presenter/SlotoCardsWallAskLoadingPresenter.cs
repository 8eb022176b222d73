/*
 * Child presenter that loads the ask popup resources and completes with the loading result.
 * Exceptions go to the base OnException handler, and DisposeToken cancels both the load and the
 * chain.
 */
using System.Threading.Tasks;
using Monosyne;
using SF.Common;
using BRITEVEX.SlotoCardsV2.WallTrade.Interactor;
using BRITEVEX.Viper;

namespace BRITEVEX.SlotoCardsV2.WallTrade.Presenter {
    public partial class SlotoCardsWallAskLoadingPresenter : PresenterBase<bool> {
        private readonly ISlotoCardsWallAskLoadingInteractor _loadingInteractor;

        public SlotoCardsWallAskLoadingPresenter(ISlotoCardsWallAskLoadingInteractor loadingInteractor) {
            _loadingInteractor = loadingInteractor;
        }

        protected override Task OnInitialize() {
            Observable.FromAsync(() => _loadingInteractor.LoadPopupResource(DisposeToken))
                .Then(Complete, DisposeToken)
                .Catch<Unit>(OnException, DisposeToken);
            return CompletedTask;
        }

        protected override void OnDispose() { }
    }
}
