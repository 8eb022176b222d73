/*
 * Child presenter that builds the ask album data and completes with whether that succeeded.
 * DisposeToken carries cancellation into the interactor, and exceptions go to the base OnException
 * handler.
 */
using System.Threading.Tasks;
using Monosyne;
using SF.Common;
using BRITEVEX.SlotoCardsV2.WallTrade.Interactor;
using BRITEVEX.Viper;

namespace BRITEVEX.SlotoCardsV2.WallTrade.Presenter {
    public partial class SlotoCardsWallAskPrepareDataPresenter : PresenterBase<bool> {
        private readonly ISlotoCardsWallAskPrepareDataInteractor _prepareDataInteractor;

        public SlotoCardsWallAskPrepareDataPresenter(ISlotoCardsWallAskPrepareDataInteractor prepareDataInteractor) {
            _prepareDataInteractor = prepareDataInteractor;
        }

        protected override Task OnInitialize() {
            Observable.FromAsync(() => _prepareDataInteractor.PrepareAlbumData(DisposeToken))
                .Then(Complete, DisposeToken)
                .Catch<Unit>(OnException, DisposeToken);
            return CompletedTask;
        }

        protected override void OnDispose() { }
    }
}
