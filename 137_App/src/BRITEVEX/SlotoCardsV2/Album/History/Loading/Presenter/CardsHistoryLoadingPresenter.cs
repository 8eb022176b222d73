/*
 * Runs the history loading interactor once on initialize and completes with its true or false
 * result.
 */
using System.Threading.Tasks;
using BRITEVEX.SlotoCardsV2.Album.History.Loading.Interactor;
using BRITEVEX.Viper;

namespace BRITEVEX.SlotoCardsV2.Album.History.Loading.Presenter
{
    /// <summary>
    /// Loads the history's assets; ends with whether they loaded.
    /// </summary>
    internal class CardsHistoryLoadingPresenter : PresenterBase<bool>
    {
        private readonly ICardsHistoryLoadingInteractor _interactor;

        public CardsHistoryLoadingPresenter(ICardsHistoryLoadingInteractor interactor)
        {
            _interactor = interactor;
        }

        protected override async Task OnInitialize()
        {
            // DisposeToken stops the asset wait if the presenter is disposed first.
            var loaded = await _interactor.LoadAssets(DisposeToken);
            Complete(loaded);
        }

        /// <summary>
        /// Nothing to release, since the presenter subscribes to nothing.
        /// </summary>
        protected override void OnDispose()
        {
        }
    }
}
