/*
 * Fills the album progress label once at initialisation with the collected and total card counts
 * from the interactor; for example, 7 of 12 is shown as "7/12". No subscription is made, so the
 * label keeps the counts from that moment, and disposal has nothing to release.
 */
using SF.Common;
using BRITEVEX.SlotoCardsV2.Album.Album.Interactor;
using BRITEVEX.SlotoCardsV2.Album.Album.View;
using BRITEVEX.Viper;
using System.Threading.Tasks;

namespace BRITEVEX.SlotoCardsV2.Album.Album.Presenter
{
    public class AlbumProgressIndicationPresenter : PresenterBase
    {
        private readonly IAlbumProgressIndicationInteractor _interactor;
        private readonly IAlbumProgressIndicationView _view;
        
        public AlbumProgressIndicationPresenter(
            IAlbumProgressIndicationInteractor interactor,
            IAlbumProgressIndicationView view)
        {
            _interactor = interactor;
            _view = view;
        }

        protected override Task OnInitialize()
        {
            InitializeCollectProgress();
            
            return Task.CompletedTask;
        }

        protected override void OnDispose()
        {
        }

        private void InitializeCollectProgress()
        {
            var cardsCount = _interactor.CardsCount;
            var cardsCollectedCount = _interactor.CardsCollectedCount;

            var progress = $"{cardsCollectedCount}/{cardsCount}";
            _view.SetCollectProgress(progress);
        }
    }
}
