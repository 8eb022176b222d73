// Stand-in written from the program's callers: BRITEVEX.SlotoCardsV2.Album.History.Loading.Presenter.CardsHistoryLoadingPresenter is used here but not held by this program.

namespace BRITEVEX.SlotoCardsV2.Album.History.Loading.Presenter
{
    public partial class CardsHistoryLoadingPresenter
    {
        public virtual global::System.Threading.Tasks.Task<bool> ObserveWithResult() => default;
    }
}
