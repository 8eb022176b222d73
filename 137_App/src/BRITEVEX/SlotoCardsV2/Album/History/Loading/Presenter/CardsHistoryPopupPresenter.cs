// Stand-in written from the program's callers: BRITEVEX.SlotoCardsV2.Album.History.Loading.Presenter.CardsHistoryPopupPresenter is used here but not held by this program.

namespace BRITEVEX.SlotoCardsV2.Album.History.Loading.Presenter
{
    public partial class CardsHistoryPopupPresenter
    {
    }
}
